/*
 * Draws, in the scene view and only while logging is enabled, a ray along the object's forward
 * direction and a wire sphere centered on the object, both sized by one serialized radius.
 */
using UnityEngine;

namespace CommonFramework
{
    public class GizmoDebugger : MonoBehaviour
    {
        private void OnDrawGizmos()
        {
            if (Debug.unityLogger.logEnabled)
            {
                Gizmos.color = m_lookAtColor;
                // The ray's length equals the sphere radius, so it ends on the sphere's surface.
                // With the default radius of 0, neither shape shows.
                Gizmos.DrawRay(transform.position, transform.forward.normalized * m_sphereRadius);

                Gizmos.color = m_sphereColor;
                Gizmos.DrawWireSphere(transform.position, m_sphereRadius);
            }
        }

        [SerializeField]
        private Color m_lookAtColor = Color.white;

        [SerializeField]
        private Color m_sphereColor = Color.white;

        [SerializeField]
        private float m_sphereRadius = 0.0f;
    }
}
