namespace elbeRo.Pooling
{
    [UnityEngine.AddComponentMenu("elbeRo/Pooling/PoolParticleSystem")]
    /// <summary>
    /// ObjectPool version of Unity's particle system
    /// By setting the timeOut value the GameObject will return to the object pool after the timeout.
    /// </summary>
    public class PoolParticleSystem : elbeRo.General.CachedMonoBehaviour
    {
        [UnityEngine.SerializeField]
        private UnityEngine.ParticleSystem root = null;
        [UnityEngine.SerializeField]
        private UnityEngine.GameObject poolRoot = null;
        [UnityEngine.SerializeField]
        private float timeOut = -1.0f;
        [UnityEngine.SerializeField]
        private bool includeChildren = true;
        [UnityEngine.SerializeField]
        private bool autoDestroy = true;

        private float expiredTime = 0.0f;
        private UnityEngine.ParticleSystem cachedParticleSystem = null;
        private bool initialLoop = false, initialEnableEmission = true, isInPool = false;
        private UnityEngine.ParticleSystem.MinMaxCurve initialEmissionRate = new UnityEngine.ParticleSystem.MinMaxCurve();
        private elbeRo.General.Coroutine waitAndReturnToPoolCoroutine = null;
        private static UnityEngine.YieldInstruction waitForEndOfFrame = new UnityEngine.WaitForEndOfFrame();

        protected override void Awake()
        {
            //Important to run the original content of Awake in CachedMonoBehaviour
            base.Awake();

            isInPool = false;

            //Just in case that we did this wrong in the editor
            if (!poolRoot)
            {
                poolRoot = gameObject;
            }

            //Cache the particle system
            if (!root)
            {
                cachedParticleSystem = GetComponent<UnityEngine.ParticleSystem>();
            }
            else
            {
                cachedParticleSystem = root;
            }

            if (!cachedParticleSystem)
            {
                UnityEngine.Debug.LogError("No particle system component attached", this);
            }

            //For later use we store some information of the partcile system for later use
            initialEmissionRate = cachedParticleSystem.emission.rate;
            initialEnableEmission = cachedParticleSystem.emission.enabled;
            initialLoop = cachedParticleSystem.loop;

            //Should simulate some frames before the first draw, otherwise we will get some flickering on the first draw.
            cachedParticleSystem.Simulate(0.005f, true);

            if (cachedParticleSystem.playOnAwake && !cachedParticleSystem.isPlaying)
            {
                cachedParticleSystem.Play(true);
            }
        }

        protected override void OnEnable()
        {
            //Important to run the original content of OnEnable in CachedMonoBehaviour
            base.OnEnable();

            expiredTime = 0.0f;
        }

        private void OnDisable()
        {
            //Don't do anyting if the application is about to close.
            if (!elbeRo.General.CachedMonoBehaviour.IsApplicationShuttingDown)
            {
                //Handle not returned objects only when the object is disabled, the object is not in the pool and there is a particle system componenet available
                if (!isInPool && cachedParticleSystem)
                {
                    //Handle objects with autodestroy setting or with a specified timeout value
                    if (autoDestroy || timeOut > 0.0f)
                    {
                        waitAndReturnToPoolCoroutine = elbeRo.General.Coroutine.Create(WaitAndReturnToPool(), true, null);
                    }
                }
            }
        }

        private void OnDestroy()
        {
            //Don't do anyting if the application is about to close.
            if (!elbeRo.General.CachedMonoBehaviour.IsApplicationShuttingDown)
            {
                //Unregister from the object pool management
                GameObjectPool.RemoveFromPool(cachedGameObject);

                if (waitAndReturnToPoolCoroutine != null)
                {
                    waitAndReturnToPoolCoroutine.KillCoroutine();
                    waitAndReturnToPoolCoroutine = null;
                }
            }

        }

        System.Collections.IEnumerator WaitAndReturnToPool()
        {
            //wait until end of frame to give the particle system a chance to finish before returning to the pool
            yield return waitForEndOfFrame;

            if(!isInPool)
            {
                GameObjectPool.ReturnToPool(poolRoot);
            }

        }

        private void Update()
        {
            if(autoDestroy)
            {
                //Return to the pool when the particle system has reached its end
                if (!cachedParticleSystem.IsAlive(includeChildren))
                {
                    GameObjectPool.ReturnToPool(poolRoot);
                }
                else if(timeOut > 0.0f)
                {
                    expiredTime += UnityEngine.Time.deltaTime;

                    if(expiredTime >= timeOut)
                    {
                        GameObjectPool.ReturnToPool(poolRoot);
                    }
                }
            }
            else if(timeOut > 0.0f)
            {
                expiredTime += UnityEngine.Time.deltaTime;

                if (expiredTime >= timeOut)
                {
                    GameObjectPool.ReturnToPool(poolRoot);
                }
            }
        }

        void OnParentBeingDestroyed(UnityEngine.GameObject parent)
        {
            //Return to the object pool when the parent object is about to be destroyed
            GameObjectPool.ReturnToPool(poolRoot);
        }

        void OnReturnedToPool()
        {
            //Don't wait to return to pool - do it already :)
            if (waitAndReturnToPoolCoroutine != null)
            {
                waitAndReturnToPoolCoroutine.KillCoroutine();
                waitAndReturnToPoolCoroutine = null;
            }

            isInPool = true;

            //Reset all values to be able to reuse later
            UnityEngine.ParticleSystem.EmissionModule emissionModule = cachedParticleSystem.emission;
            emissionModule.rate = initialEmissionRate;
            emissionModule.enabled = initialEnableEmission;
            cachedParticleSystem.loop = initialLoop;
            //Extremly important to stop with particles to make sure there is no left overs in next visit of object
            cachedParticleSystem.Stop(true);
            cachedParticleSystem.time = 0.0f;
            cachedParticleSystem.Clear(true);

        }
    }
}
