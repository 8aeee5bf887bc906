namespace elbeRo.Pooling
{
    [UnityEngine.AddComponentMenu("elbeRo/Pooling/PoolExtendedTrailRenderer")]
    /// <summary>
    /// ObjectPool version of elbeRo.Rendering.ExtendedTrailRenderer
    /// By setting the timeOut value the GameObject will return to the object pool after the timeout
    /// </summary>
    [UnityEngine.RequireComponent(typeof(elbeRo.Rendering.ExtendedTrailRenderer))]
    public class PoolExtendedTrailRenderer : elbeRo.General.CachedMonoBehaviour
    {
        public UnityEngine.GameObject root = null;
        public float timeOut = -1.0f;
        
        private float expiredTime = 0.0f;
        private elbeRo.Rendering.ExtendedTrailRenderer trailRenderer = null;

        protected override void Awake()
        {
            //Important to run the original content of Awake in CachedMonoBehaviour
            base.Awake();

            trailRenderer = GetComponent<elbeRo.Rendering.ExtendedTrailRenderer>();
        }

        protected override void OnEnable()
        {
            //Important to run the original content of OnEnable in CachedMonoBehaviour
            base.OnEnable();

            //Just for safety in some cases the OnEnable is called before Awake. if so, use the Awake function to fetch the component.
            if (!trailRenderer)
            {
                trailRenderer = GetComponent<elbeRo.Rendering.ExtendedTrailRenderer>();
            }

            expiredTime = 0.0f;
            trailRenderer.Clear();

            //Just in case that we did this wrong in the editor
            if (!root)
            {
                root = gameObject;
            }
        }

        private void Update()
        {
            if (!trailRenderer.IsAlive())
            {
                elbeRo.Pooling.GameObjectPool.ReturnToPool(root);
            }
            else if (timeOut > 0.0f)
            {
                expiredTime += UnityEngine.Time.deltaTime;

                if (expiredTime >= timeOut)
                {
                    elbeRo.Pooling.GameObjectPool.ReturnToPool(root);
                }
            }
        }
    }
}
