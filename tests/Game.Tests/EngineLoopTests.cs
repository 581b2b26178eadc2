using UnityEngine;
using UnityEngine.Host;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	// The engine stand-in runs a first-commit MonoBehaviour through its frame loop.
	public class EngineLoopTests
	{
		[Fact]
		public void CoroutineStartWaitsAcrossFramesThenDestroys()
		{
			EngineLoop.Reset();
			GameObject decal = new GameObject("Decal");
			decal.AddComponent<DecalDestroyer>().lifeTime = 1f;

			EngineLoop.Run(0.9f);
			Assert.True(decal != null);

			EngineLoop.Run(0.2f);
			Assert.True(decal == null);
		}
	}
}
