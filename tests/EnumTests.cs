/*
 * Pins the numeric values of several enums, including flag unions, a shared value, a divisor and
 * an underlying type.
 */
using System;
using AmplifyImpostors;
using NorneRix.PrefabBrush;
using Xunit;

public class EnumTests
{
	[Fact]
	public void ValuesAndFlagCombinationsAreThoseTheirCommentsState()
	{
		// Each of these unions sets bits 1 and 2, giving 3.
		Assert.Equal(3, (int)(DrivingState.InsideCar | DrivingState.Driving));
		Assert.Equal(3, (int)(TABGPlayerState.Buff | TABGPlayerState.Transcended));
		Assert.Equal(3, (int)(CarDrivingState.TokyoDrift | CarDrivingState.Honking));
		// The four deferred buffer flags together fill the low four bits, giving 15.
		Assert.Equal(15, (int)(DeferredBuffers.AlbedoAlpha | DeferredBuffers.SpecularSmoothness | DeferredBuffers.NormalDepth | DeferredBuffers.EmissionOcclusion));
		Assert.Equal(new[] { 1 << 4, 1 << 5 }, new[] { (int)OverrideMask.QualityCompression, (int)OverrideMask.FileFormat });
		// URP and Custom share one value, so they compare equal.
		Assert.Equal(RenderPipelineInUse.URP, RenderPipelineInUse.Custom);
		// Quarter is 4, so 2048 / 4 = 512.
		Assert.Equal(512, 2048 / (int)TextureScale.Quarter);
		Assert.Equal(typeof(byte), Enum.GetUnderlyingType(typeof(BulletEffectType)));
		Assert.Equal(2, (int)BulletEffectType.BadBeat);
		Assert.Equal(4, (int)PB_ActiveTab.PrefabErase);
	}
}
