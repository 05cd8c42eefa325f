/*
 * Spins this object around its local Y axis from the horizontal swipe reported each frame by the
 * required CatchSwipe. The swipe's x delta, scaled by rotationSensibility, turns the model against
 * the swipe direction. When the x delta is exactly zero, defaultRotationSpeed degrees are added
 * every frame instead, without any frame-time scaling.
 */
using UnityEngine;

[RequireComponent(typeof(CatchSwipe))]
public class ModelRotationOnSwipe : MonoBehaviour
{
    private CatchSwipe swipe;

    [Range(0.1f, 3f)]
    [SerializeField]
    float rotationSensibility;

    float xSwipe;

    [Range(-20f, 20f)]
    [SerializeField]
    private float defaultRotationSpeed;

    private void Awake()
    {
        swipe = GetComponent<CatchSwipe>();
    }

    void Update()
    {

        xSwipe = swipe.NetSwipe.x;
        updateRotation();
        autoRotation();

    }

    void updateRotation()
    {
        float newYRotation = 0;

        newYRotation = transform.localRotation.eulerAngles.y - xSwipe * rotationSensibility;
        transform.localRotation = Quaternion.Euler(new Vector3(0, newYRotation, 0));

    }

    void autoRotation()
    {
        if (xSwipe == 0)
        {
            float newYRotation = 0;

            newYRotation = transform.localRotation.eulerAngles.y + defaultRotationSpeed;
            transform.localRotation = Quaternion.Euler(new Vector3(0, newYRotation, 0));
        }
    }
}
