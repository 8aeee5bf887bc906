using UnityEngine;

namespace elbeRo.Utilities
{
    public static class CameraUtility
    {
        /// <summary>
        /// The enabled camera of the highest depth that renders the layer
        /// </summary>
        public static Camera FindCameraForLayer(int layer)
        {
            Camera found = null;
            foreach (Camera camera in Camera.allCameras)
            {
                if ((camera.cullingMask & (1 << layer)) != 0 && (!found || camera.depth > found.depth))
                {
                    found = camera;
                }
            }
            return found;
        }
    }
}
