using elbeRo.Utilities;
using System.Linq;
using UnityEngine;

namespace elbeRo.Extensions
{
    public static class Vector3Extension
    {
        /// <summary>
        /// Converts Vector2 to Vector3 by putting the Vector2's "x" value as "x", and "y" value as "z"
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static Vector3 ToVector3(this Vector2 v)
        {
            return new Vector3(v.x, 0f, v.y);
        }

        public static Vector3 ScaleBy(this Vector3 vector, Vector3 scaleVector)
        {
            return new Vector3(vector.x * scaleVector.x, vector.y * scaleVector.y, vector.z * scaleVector.z);
        }
        public static Vector3 ScaleBy(this Vector3 vector, float x, float y, float z)
        {
            return new Vector3(vector.x * x, vector.y * y, vector.z * z);
        }
        public static Vector3 Abs(this Vector3 vector)
        {
            return new Vector3(Mathf.Abs(vector.x), Mathf.Abs(vector.y), Mathf.Abs(vector.z));
        }

        /// <summary>
        /// Returns the Vector2 of the x and y axes
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static Vector2 xy(this Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }

        /// <summary>
        /// Returns the Vector2 of the x and z axes
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static Vector2 xz(this Vector3 v)
        {
            return new Vector2(v.x, v.z);
        }

        /// <summary>
        /// Returns the Vector2 of the y and z axes
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static Vector2 yz(this Vector3 v)
        {
            return new Vector2(v.y, v.z);
        }

        /// <summary>
        /// Returns the Vector2 of the y and x axes
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static Vector2 yx(this Vector3 v)
        {
            return new Vector2(v.y, v.x);
        }

        /// <summary>
        /// Returns the Vector2 of the z and x axes
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static Vector2 zx(this Vector3 v)
        {
            return new Vector2(v.z, v.x);
        }

        /// <summary>
        /// Returns the Vector2 of the z and y axes
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static Vector2 zy(this Vector3 v)
        {
            return new Vector2(v.z, v.y);
        }

        /// <summary>
        /// Returns a Vector3 with the x axis set to zero
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static Vector3 _yz(this Vector3 v)
        {
            return new Vector3(0f, v.y, v.z);
        }

        /// <summary>
        /// Returns a Vector3 with the y axis set to zero
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static Vector3 x_z(this Vector3 v)
        {
            return new Vector3(v.x, 0f, v.z);
        }

        /// <summary>
        /// Returns a Vector3 with the z axis set to zero
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static Vector3 xy_(this Vector3 v)
        {
            return new Vector3(v.x, v.y, 0f);
        }

        /// <summary>
        /// Transforms local vectors by a matrix
        /// </summary>
        /// <param name="array"></param>
        /// <param name="matrix"></param>
        /// <returns></returns>
        public static Vector3[] Transform(this Vector3[] array, Matrix4x4 matrix)
        {
            var ret = array.ToArray();
            int count = ret.Length;
            for (int i = 0; i < count; i++)
            {
                ret[i] = matrix.MultiplyVector(ret[i]);
            }
            return ret;
        }

        /// <summary>
        /// Calculates the full distance along the vector path
        /// </summary>
        /// <returns></returns>
        public static float GetLength(this Vector3[] path)
        {
            float distance = 0f;
            int count = path.Length;
            for (int i = 1; i < count; i++)
            {
                distance += Vector3.Distance(path[i - 1], path[i]);
            }
            return distance;
        }

        public static Vector2 Clamp(this Vector2 v, Rect rect)
        {
            return new Vector2(
                Mathf.Max(Mathf.Min(v.x, rect.xMax), rect.xMin),
                Mathf.Max(Mathf.Min(v.y, rect.yMax), rect.yMin));
        }

        public static Vector3 WorldToScreenPoint(this Vector3 worldPosition, int layer)
        {
            Camera camera = CameraUtility.FindCameraForLayer(layer);
            return camera.WorldToScreenPoint(worldPosition);
        }

        public static Vector3 WorldToViewportPoint(this Vector3 worldPosition, int layer)
        {
            Camera camera = CameraUtility.FindCameraForLayer(layer);
            return camera.WorldToViewportPoint(worldPosition);
        }

        public static Vector3 WorldToPointOnRectTransform(this Vector3 worldPosition, int layer, RectTransform rectTransform)
        {
            //world -> screen
            Camera camera = CameraUtility.FindCameraForLayer(layer);
            var screenPoint = camera.WorldToScreenPoint(worldPosition);

            //screen -> rectTransform
            var localPoint = rectTransform.ScreenPointToWorldPoint(screenPoint);

            //preserve rectTransform's z axis
            localPoint.z = rectTransform.position.z;

            return localPoint;
        }

        public static Vector3 WorldToPointOnRectTransform(this Vector3 worldPosition, Camera camera, RectTransform rectTransform)
        {
            //world -> screen
            var screenPoint = camera.WorldToScreenPoint(worldPosition);

            //screen -> rectTransform
            var localPoint = rectTransform.ScreenPointToWorldPoint(screenPoint);

            //preserve rectTransform's z axis
            localPoint.z = rectTransform.position.z;

            return localPoint;
        }
    }
}
