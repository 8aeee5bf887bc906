/*
 * Checks that pooled collections and game objects are reused. Collections come back empty after
 * Dispose. GameObjectPool hands returned instances out again after deactivating and resetting
 * them, and it destroys instances removed from the pool or still pooled at scene load. A pooled
 * particle system below its pool root returns that root to the pool when disabled.
 */
using elbeRo.Physics;
using elbeRo.Pooling;
using Start;
using UnityEngine;
using Xunit;

namespace elbeRo.Tests
{
	public class PoolingTests : EngineTest
	{
		[Fact]
		public void CachedCollectionsGoBackToTheirPoolEmptyOnDispose()
		{
			CachedList<int> list = CachedList<int>.Get();
			// Leaving the using block disposes the list, which returns it to the pool.
			using (list)
			{
				list.Add(1);
			}
			using (CachedList<int> again = CachedList<int>.Get())
			{
				// The disposed list is handed out again, already cleared.
				Assert.Same(list, again);
				Assert.Empty(again);
				// While that list is held out, a further Get must create a different instance.
				Assert.NotSame(again, CachedList<int>.Get());
			}

			CachedDictionary<string, int> map = CachedDictionary<string, int>.Get();
			map["a"] = 1;
			map.Dispose();
			Assert.Same(map, CachedDictionary<string, int>.Get());
			Assert.Empty(map);
		}

		[Fact]
		public void GameObjectPoolReusesReturnedInstancesAfterResettingThem()
		{
			GameObject prefab = new GameObject("Prefab", typeof(ColliderEventListener));
			GameObject first = GameObjectPool.Instantiate(prefab, null);
			ColliderEventListener.Get(first).onTriggerEnter += c => { };
			GameObject effect = GameObjectPool.Instantiate(new GameObject("Effect"), first.transform);
			Receiver.Log.Clear();
			effect.AddComponent<Receiver>();

			// Returning deactivates the instance and clears its trigger handlers, and the child's
			// Receiver logs the expected entry.
			GameObjectPool.ReturnToPool(first);
			Assert.False(first.activeSelf);
			Assert.Null(ColliderEventListener.Get(first).onTriggerEnter);
			Assert.Equal(new[] { "Parent Prefab (Clone)" }, Receiver.Log);

			GameObject second = GameObjectPool.Instantiate(prefab, null, new Vector3(1, 2, 3), Quaternion.identity, Vector3.one * 2);
			// The returned instance is reused and placed with the given position and scale.
			Assert.Same(first, second);
			Assert.True(second.activeSelf);
			Assert.Equal(new Vector3(1, 2, 3), second.transform.position);
			Assert.Equal(Vector3.one * 2, second.transform.localScale);

			GameObjectPool.RemoveFromPool(second);
			// An instance removed from the pool is destroyed on return instead of pooled; Unity
			// destroys at frame end, hence the Step before the null check.
			GameObjectPool.ReturnToPool(second);
			PlayerLoop.Step();
			Assert.True(second == null);
			Assert.NotSame(second, GameObjectPool.Instantiate(prefab, null));

			GameObject pooled = GameObjectPool.Instantiate(prefab, null);
			GameObjectPool.ReturnToPool(pooled);
			// HttpListener prefixes must end with '/', hence the trailing slash on the collect
			// address.
			GameObjectPool.PreSceneLoad();
			PlayerLoop.Step();
			Assert.True(pooled == null);
		}

		[Fact]
		public void PooledParticleSystemBelowItsPoolRootReturnsTheRootWhenDisabled()
		{
			PlayerLoop.Step();
			GameObject holder = new GameObject("Assets");
			holder.SetActive(false);
			GameObject prefab = new GameObject("Effect");
			prefab.transform.SetParent(holder.transform);
			GameObject sparks = new GameObject("Sparks");
			sparks.transform.SetParent(prefab.transform);
			sparks.AddComponent<ParticleSystem>();
			AssetBuilder.Set(sparks.AddComponent<PoolParticleSystem>(), "poolRoot", prefab);

			GameObject instance = GameObjectPool.Instantiate(prefab, null);
			// Disabling the instance lets its PoolParticleSystem return it to the pool by the next
			// frame; a single child shows it was reused, not rebuilt.
			instance.SetActive(false);
			PlayerLoop.Step();

			Assert.Same(instance, GameObjectPool.Instantiate(prefab, null));
			Assert.Equal(1, instance.transform.childCount);
		}
	}
}
