/*
 * Declares the option sets for impostor baking: projection shape, image format, texture scale,
 * compression, output buffers, folder placement, render pipeline, override bits, cut mode,
 * channels and how impostors replace LOD levels. There is no logic here, only declarations.
 */
using System;

namespace AmplifyImpostors;

public enum ImpostorType
{
	Spherical,
	Octahedron,
	HemiOctahedron
}
public enum ImageFormat
{
	PNG,
	TGA,
	EXR
}
public enum TextureScale
{
	/// <summary>
	/// The values are powers of two, so casting to int gives a factor of 1, 2, 4 or 8.
	/// </summary>
	Full = 1,
	Half = 2,
	Quarter = 4,
	Eighth = 8
}
public enum TextureCompression
{
	None,
	Normal,
	High,
	Low
}
public enum RenderingMaps
{
	Standard,
	Custom
}
[Flags]
public enum DeferredBuffers
{
	/// <summary>
	/// Each buffer is its own bit, so buffers combine with |; for example, AlbedoAlpha |
	/// NormalDepth is 5.
	/// </summary>
	AlbedoAlpha = 1,
	SpecularSmoothness = 2,
	NormalDepth = 4,
	EmissionOcclusion = 8
}
public enum FolderMode
{
	RelativeToPrefab,
	Global
}
public enum RenderPipelineInUse
{
	None,
	LW,
	HD,
	URP,
	/// <summary>
	/// Custom is given 3, the same value as URP, so the two compare equal, and a switch cannot hold
	/// a case label for each.
	/// </summary>
	Custom = 3
}
[Flags]
public enum OverrideMask
{
	/// <summary>
	/// The bits keep doubling through 0x10 and 0x20, so each override is one bit; for example,
	/// NameSuffix | FileFormat is 0x22.
	/// </summary>
	OutputToggle = 1,
	NameSuffix = 2,
	RelativeScale = 4,
	ColorSpace = 8,
	QualityCompression = 0x10,
	FileFormat = 0x20
}
public enum CutMode
{
	Automatic,
	Manual
}
public enum TextureChannels
{
	RGBA,
	RGB
}
public enum LODReplacement
{
	DoNothing,
	ReplaceCulled,
	ReplaceLast,
	ReplaceAllExceptFirst,
	ReplaceSpecific,
	ReplaceAfterSpecific,
	InsertAfter
}
public enum PresetPipeline
{
	Legacy,
	Lightweight,
	HighDefinition
}
