namespace CompilerGenerated
{
    using UnityEngine;

    /// <summary>
    /// The callback that ao adapts to UIEventListener.BoolDelegate.
    /// </summary>
    internal delegate void an(GameObject obj);
}
