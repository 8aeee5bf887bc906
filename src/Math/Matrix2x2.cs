/*
 * Stores a 2x2 matrix as two column vectors and offers rotation construction, determinant, inverse
 * and products with vectors and other matrices.
 */
using System;
using UnityEngine;

namespace elbeRo.Math
{
    public struct Matrix2x2
    {
        private Vector2 col1, col2;

        public Matrix2x2(ref Matrix2x2 mat)
        {
            col1 = mat.col1;
            col2 = mat.col2;
        }

        public Matrix2x2(Vector2 c1, Vector2 c2)
        {
            col1 = c1;
            col2 = c2;
        }

        /// <summary>
        /// Builds a counterclockwise rotation by angle radians: for angle π/2, col1 becomes (0, 1)
        /// and col2 (-1, 0), so Mul maps (1, 0) to (0, 1).
        /// </summary>
        public Matrix2x2(float angle)
        {
            var c = (float)System.Math.Cos(angle);
            var s = (float)System.Math.Sin(angle);

            col1.x = c;
            col2.x = -s;
            col1.y = s;
            col2.y = c;
        }

        public static Matrix2x2 identity
        {
            get
            {
                return new Matrix2x2(new Vector2(1, 0), new Vector2(0, 1));
            }
        }

        public static Matrix2x2 zero
        {
            get
            {
                return new Matrix2x2(new Vector2(0, 0), new Vector2(0, 0));
            }
        }

        public float angle
        {
            get
            {
                // Reads the angle back from the first column, giving a result between -π and π
                // that matches the constructor only for pure rotations.
                return (float)System.Math.Atan2(col1.y, col1.x);
            }
        }

        public float GetDeterminant()
        {
            var a = col1.x;
            var b = col2.x;
            var c = col1.y;
            var d = col2.y;

            return a * d - b * c;
        }

        public Matrix2x2 Invert()
        {
            var a = col1.x;
            var b = col2.x;
            var c = col1.y;
            var d = col2.y;
            var B = new Matrix2x2();

            float det = GetDeterminant();
            // The reciprocal is taken once and reused; a zero determinant gives infinite or NaN
            // entries.
            det = 1.0f / det;
            B.col1.x = det * d;
            B.col2.x = -det * b;
            B.col1.y = -det * c;
            B.col2.y = det * a;

            return B;
        }

        public Vector2 Mul(Vector2 v)
        {
            return (new Vector2(col1.x * v.x + col2.x * v.y, col1.y * v.x + col2.y * v.y));
        }

        public Vector2 MulT(Vector2 v)
        {
            // Dotting with each column multiplies by the transpose, which undoes a pure rotation
            // without calling Invert.
            return new Vector2(Vector2.Dot(v, col1), Vector2.Dot(v, col2)); ;
        }

        public Matrix2x2 Mul(Matrix2x2 mat)
        {
            // Transforms each column of mat by this matrix, giving the product this × mat.
            return (new Matrix2x2(Mul(mat.col1), Mul(mat.col2)));
        }
    }
}
