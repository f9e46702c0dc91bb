using System.Collections.Generic;

namespace AquaSynth.Dsl;

/// <summary>
/// Intervals are not range-checked here.
/// </summary>
public sealed record Repeat(float IntervalSeconds);


/// <summary>
/// Optional, dependency-aware additive spectral scaffold for NativeGenerative with Style: Pad.
/// Pad remains a full Patch. This profile marks Pad partials/layers as the first-class spectral
/// build graph without changing ordinary partial math or forcing users into bank syntax.
/// </summary>
public sealed record PadSpectrumProfile(
    PadSpectrumMode Mode = PadSpectrumMode.Generic,
    int Bandwidth = 500,
    int BandwidthScale = 0,
    PadHarmonicProfile? HarmonicProfile = null,
    PadHarmonicPosition? HarmonicPosition = null)
{
    /// <summary>
    /// Generic holds all defaults: Generic mode, bandwidth 500, scale 0.
    /// </summary>
    public static PadSpectrumProfile Generic { get; } = new();
    /// <summary>
    /// Redeclaring the positional parameter as a non-nullable property means a null argument is
    /// replaced by this Gaussian default when the record is built, so readers never see null here.
    /// </summary>
    public PadHarmonicProfile HarmonicProfile { get; init; } = HarmonicProfile ?? new PadHarmonicProfile(
        PadProfileBaseType.Gaussian, 80, 0, 0, 30, 127,
        PadProfileAmplitudeType.Off, PadProfileAmplitudeMode.Sum, 80, 64, true, PadProfileHalf.Full);
    /// <summary>
    /// A null position argument becomes this Harmonic-type default when the record is built.
    /// </summary>
    public PadHarmonicPosition HarmonicPosition { get; init; } = HarmonicPosition ?? new PadHarmonicPosition(
        PadHarmonicPositionType.Harmonic, 0, 0, 0);
}

/// <summary>
/// Internal normalized model for bank-style NativeGenerative synthesis. IndependentHarmonicBank
/// is currently the executable lowering mode: each bank owns root frequency, independent many-partial
/// spread, local treatment, and an optional Pad spectral scaffold. It is not a resonator body and
/// not an STFT magnitude envelope.
/// </summary>
public sealed record SpectralBank(
    string LayerName,
    float RootFrequencyHz,
    float SpreadRatio,
    IReadOnlyList<HarmonicPartial> Partials,
    Voice Treatment,
    PadSpectrumProfile? Profile = null)
{
    /// <summary>
    /// A bank built without a profile gets the shared Generic instance instead of null.
    /// </summary>
    public PadSpectrumProfile Profile { get; init; } = Profile ?? PadSpectrumProfile.Generic;
}

/// <summary>
/// Compact reusable recipe used by Patch/Inspect/reference scripts. ReferencePatch entries describe
/// musical building blocks and reusable feature macros, not one-off sample imitations.
/// </summary>
public sealed record ReferencePatch(
    string Id,
    string Family,
    string Name,
    ReferenceSource Source,
    IReadOnlyList<ReferenceFeature> Features,
    IReadOnlyList<PatchParameter> Parameters,
    string? AquaSynthScript = null);

/// <summary>
/// The build mode of a Pad spectral scaffold.
/// </summary>
public enum PadSpectrumMode
{
    Generic,
}

/// <summary>
/// The shape of each Pad harmonic's bandwidth profile: base shape, its modulation, amplitude
/// treatment and which half of the profile is used.
/// </summary>
public sealed record PadHarmonicProfile(
    PadProfileBaseType BaseType,
    int BaseWidth,
    int FrequencyMultiplier,
    int ModulatorStretch,
    int ModulatorFrequency,
    int Width,
    PadProfileAmplitudeType AmplitudeType,
    PadProfileAmplitudeMode AmplitudeMode,
    int AmplitudeParameter1,
    int AmplitudeParameter2,
    bool AutoScale,
    PadProfileHalf Half);

public enum PadProfileBaseType
{
    Gaussian,
}

public enum PadProfileAmplitudeType
{
    Off,
}

public enum PadProfileAmplitudeMode
{
    Sum,
}

public enum PadProfileHalf
{
    Full,
}

/// <summary>
/// Where a Pad scaffold places its partials relative to the harmonic series.
/// </summary>
public sealed record PadHarmonicPosition(
    PadHarmonicPositionType Type,
    int Parameter1,
    int Parameter2,
    int Parameter3);

public enum PadHarmonicPositionType
{
    Harmonic,
}

/// <summary>
/// One partial of a <see cref="SpectralBank"/>: its harmonic number and amplitude.
/// </summary>
public sealed record HarmonicPartial(int Harmonic, float Amplitude);

/// <summary>
/// Where a <see cref="ReferencePatch"/> recipe comes from.
/// </summary>
public sealed record ReferenceSource(string Name);

/// <summary>
/// One musical feature or macro that a <see cref="ReferencePatch"/> describes.
/// </summary>
public sealed record ReferenceFeature(string Name);

/// <summary>
/// One named parameter value of a <see cref="ReferencePatch"/>.
/// </summary>
public sealed record PatchParameter(string Name, float Value);
