/*
 * Wraps a GameObjectCallback so it can be used where a UIEventListener.BoolDelegate is expected,
 * forwarding the GameObject and discarding the bool argument.
 */
namespace CompilerGenerated
{
    using System;
    using UnityEngine;

    [Serializable]
    internal sealed class BoolDelegateAdapter
    {
        protected GameObjectCallback callback;

        public BoolDelegateAdapter(GameObjectCallback from)
        {
            this.callback = from;
        }

        public void Invoke(GameObject obj, bool pressed)
        {
            this.callback.Invoke(obj);
        }

        public static global::UIEventListener.BoolDelegate Adapt(GameObjectCallback from)
        {
            // The returned delegate references the new adapter, which keeps it alive.
            return new global::UIEventListener.BoolDelegate(new BoolDelegateAdapter(from).Invoke);
        }
    }
}
