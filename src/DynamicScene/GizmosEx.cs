/*
 * Draws a camera's view volume as a wireframe of Gizmos lines. Both public methods pass eight
 * corners in normalized device coordinates to DrawProjection. DrawProjection maps each corner
 * through the inverse projection matrix into camera space, then through cameraToWorldMatrix into
 * world space, and draws twelve edges. The Ex variant shifts the left, right, bottom and top
 * faces, which gives the same widened or narrowed box that MatrixEx.ComputeOutCodeEx treats as
 * inside.
 */
using UnityEngine;
namespace DynamicScene
{
    public static class GizmosEx
    {
        public static void DrawViewFrustum(Camera camera, Color color)
        {
            // Uses the full -1..1 cube on every axis. With Unity's OpenGL-style projectionMatrix,
            // z = -1 is the near plane and z = 1 the far plane, so the box spans the camera's
            // whole near-to-far view.
            DrawProjection(camera, new Vector3(-1, -1, -1),
                new Vector3(1, -1, -1),
                new Vector3(1, -1, 1),
                new Vector3(-1, -1, 1),

                new Vector3(-1, 1, -1),
                new Vector3(1, 1, -1),
                new Vector3(1, 1, 1),
                new Vector3(-1, 1, 1),
                color);

        }

        public static void DrawViewFrustumEx(Camera camera, float leftex,
                                                            float rightex,
                                                            float downex,
                                                            float upex, Color color)
        {
            // Each offset is added to one face in NDC units, where the screen spans 2. For
            // example, leftex = -0.5 moves the left face from -1 to -1.5, a quarter screen width
            // further out, and a positive value pulls it inward. Depth stays at -1..1.
            DrawProjection(camera, new Vector3(-1 + leftex, -1 + downex, -1),
                new Vector3(1 + rightex, -1 + downex, -1),
                new Vector3(1 + rightex, -1 + downex, 1),
                new Vector3(-1 + leftex, -1 + downex, 1),

                new Vector3(-1 + leftex, 1 + upex, -1),
                new Vector3(1 + rightex, 1 + upex, -1),
                new Vector3(1 + rightex, 1 + upex, 1),
                new Vector3(-1 + leftex, 1 + upex, 1),
                color);

        }

        private static void DrawProjection(Camera camera, Vector3 pj1,
                                                           Vector3 pj2,
                                                           Vector3 pj3,
                                                           Vector3 pj4,
                                                           Vector3 pj5,
                                                           Vector3 pj6,
                                                           Vector3 pj7,
                                                           Vector3 pj8, Color color)
        {

            // MultiplyPoint divides by the resulting w, which is what undoes the perspective
            // projection.
            Vector3 a = camera.projectionMatrix.inverse.MultiplyPoint(pj1);
            Vector3 b = camera.projectionMatrix.inverse.MultiplyPoint(pj2);
            Vector3 c = camera.projectionMatrix.inverse.MultiplyPoint(pj3);
            Vector3 d = camera.projectionMatrix.inverse.MultiplyPoint(pj4);

            Vector3 e = camera.projectionMatrix.inverse.MultiplyPoint(pj5);
            Vector3 f = camera.projectionMatrix.inverse.MultiplyPoint(pj6);
            Vector3 g = camera.projectionMatrix.inverse.MultiplyPoint(pj7);
            Vector3 h = camera.projectionMatrix.inverse.MultiplyPoint(pj8);

            a = camera.cameraToWorldMatrix.MultiplyPoint(a);
            b = camera.cameraToWorldMatrix.MultiplyPoint(b);
            c = camera.cameraToWorldMatrix.MultiplyPoint(c);
            d = camera.cameraToWorldMatrix.MultiplyPoint(d);

            e = camera.cameraToWorldMatrix.MultiplyPoint(e);
            f = camera.cameraToWorldMatrix.MultiplyPoint(f);
            g = camera.cameraToWorldMatrix.MultiplyPoint(g);
            h = camera.cameraToWorldMatrix.MultiplyPoint(h);

            // Gizmos.color is global state and stays set after this method returns.
            Gizmos.color = color;

            // Corners a to d share y = -1 and form the bottom face, and e to h form the top face
            // at y = 1. The last four lines join each bottom corner to the one above it.
            Gizmos.DrawLine(a, b);
            Gizmos.DrawLine(b, c);
            Gizmos.DrawLine(c, d);
            Gizmos.DrawLine(d, a);

            Gizmos.DrawLine(e, f);
            Gizmos.DrawLine(f, g);
            Gizmos.DrawLine(g, h);
            Gizmos.DrawLine(h, e);

            Gizmos.DrawLine(a, e);
            Gizmos.DrawLine(b, f);
            Gizmos.DrawLine(c, g);
            Gizmos.DrawLine(d, h);

        }
    }
}
