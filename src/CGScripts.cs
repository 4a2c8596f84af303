/// <summary>
/// Serializable option enumerations named for depth of field, bloom, lens flare and antialiasing
/// settings; none of them carries logic.
/// </summary>
[System.Serializable]
public enum TweakMode34
{
    Basic,
    Complex,
}
[System.Serializable]
public enum DofResolution
{
    /// <summary>
    /// Explicit values fix the integer each member casts to, so reordering members keeps those
    /// integers; enums without them number from 0 in declaration order.
    /// </summary>
    High = 2,
    Medium = 3,
    Low = 4,
}
[System.Serializable]
public enum Dof34QualitySetting
{
    OnlyBackground = 1,
    BackgroundAndForeground = 2,
}
[System.Serializable]
public enum DofBlurriness
{
    Low = 1,
    High = 2,
    VeryHigh = 4,
}
[System.Serializable]
public enum BokehDestination
{
    Background = 1,
    Foreground = 2,
    /// <summary>
    /// Equals Background | Foreground (1 | 2 = 3), though the enum has no Flags attribute.
    /// </summary>
    BackgroundAndForeground = 3,
}
[System.Serializable]
public enum HDRBloomMode
{
    Auto,
    On,
    Off,
}
[System.Serializable]
public enum LensflareStyle34
{
    Ghosting,
    Anamorphic,
    Combined,
}
[System.Serializable]
public enum BloomScreenBlendMode
{
    Screen,
    Add,
}
[System.Serializable]
public enum AAMode
{
    FXAA2,
    FXAA3Console,
    FXAA1PresetA,
    FXAA1PresetB,
    NFAA,
    SSAA,
    DLAA,
}
