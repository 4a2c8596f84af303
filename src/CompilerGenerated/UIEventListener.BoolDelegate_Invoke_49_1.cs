namespace CompilerGenerated
{
    using System;
    using UnityEngine;

    [Serializable]
    internal sealed class ao
    {
        protected CompilerGenerated.an callback;

        public ao(CompilerGenerated.an from)
        {
            this.callback = from;
        }

        /// <summary>
        /// The pressed value is dropped, so the wrapped callback runs for both true and false
        /// calls.
        /// </summary>
        public void Invoke(GameObject obj, bool pressed)
        {
            this.callback.Invoke(obj);
        }

        public static global::UIEventListener.BoolDelegate Adapt(CompilerGenerated.an from)
        {
            return new global::UIEventListener.BoolDelegate(new CompilerGenerated.ao(from).Invoke);
        }
    }
}
