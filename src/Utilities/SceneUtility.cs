/*
 * Loads one scene at a time asynchronously, in single or additive mode, through a coroutine.
 * LoadScene sets IsCurrentlyLoading and clears LoadOperation. LoadSceneAsync raises
 * OnStartLoadLevel, calls GameObjectPool.PreSceneLoad, starts the load and waits for it. It then
 * raises OnFinishedLoadLevel, unloads unused assets, resets both properties and calls onCompleted.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using elbeRo.General;
using elbeRo.Pooling;
using Coroutine = elbeRo.General.Coroutine;

namespace elbeRo.Utilities
{
	public static class SceneUtility
	{
		public static event Action<string> OnStartLoadLevel;
		public static event Action<string> OnFinishedLoadLevel;

		public static AsyncOperation LoadOperation
		{
			get;
			private set;
		}

		public static float LoadingProgress
		{
			get
			{
				// Reads 0 before the load starts and after it ends, because LoadOperation is null
				// then.
				if(LoadOperation != null)
				{
					return LoadOperation.progress;
				}

				return 0.0f;
			}
		}

		public static bool IsCurrentlyLoading
		{
			get;
			private set;
		}

		public static void LoadScene(string sceneName, Action<string> onCompleted = null, int emptyScene = 1, bool additive = false)
		{
			// A second call made while a load is running is dropped with a warning, and its
			// onCompleted never runs.
			if(IsCurrentlyLoading)
			{
				Debug.LogWarning("Tried to load two scenes simultaneously. Second loading skipped.");
				return;
			}

			IsCurrentlyLoading = true;
			LoadOperation = null;

			Coroutine.Create(LoadSceneAsync(sceneName, onCompleted, emptyScene, additive));
		}

		private static IEnumerator LoadSceneAsync(string sceneName, Action<string> onCompleted = null, int emptyScene = -1, bool additive = false)
		{
			if(OnStartLoadLevel != null)
			{
				OnStartLoadLevel(sceneName);
			}

			GameObjectPool.PreSceneLoad();

			if(additive)
			{
				LoadOperation = SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);
			}
			else
			{
				LoadOperation = SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Single);
			}
			
			yield return LoadOperation;

			if(OnFinishedLoadLevel != null)
			{
				OnFinishedLoadLevel(sceneName);
			}

			Resources.UnloadUnusedAssets();

			// Reset before onCompleted runs, so the callback can call LoadScene again without
			// being skipped.
			IsCurrentlyLoading = false;
			LoadOperation = null;

			if(onCompleted != null)
			{
				onCompleted(sceneName);
			}
		}
	}
}
