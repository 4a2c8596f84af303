namespace CompilerGenerated
{
    using UnityEngine;

    /// <summary>
    /// The callback that BoolDelegateAdapter adapts to UIEventListener.BoolDelegate.
    /// </summary>
    internal delegate void GameObjectCallback(GameObject obj);
}
