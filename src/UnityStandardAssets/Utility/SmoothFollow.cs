/*
 * Chase camera that, in each LateUpdate, eases its yaw and height toward the target's and then
 * places itself distance metres behind the target, looking at it. At Start the target is taken
 * from the GameManager's Animals array using the stored level index.
 */
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class SmoothFollow : MonoBehaviour
    {


        public GameManager manager;
       

        [SerializeField]
        public Transform target;
        [SerializeField]
        private float distance = 10.0f;
        [SerializeField]
        private float height = 5.0f;
        [SerializeField]
        private float rotationDamping;
        [SerializeField]
        private float heightDamping;

        void Start()
        {
            // This replaces any target set in the Inspector, and a "level" value outside the range
            // of Animals makes the indexing throw here.
            target = manager.Animals[PlayerPrefs.GetInt("level")].transform;
        }

        void LateUpdate()
        {
            if (!target)
                return;

            float wantedRotationAngle = target.eulerAngles.y;
            float wantedHeight = target.position.y + height;

            float currentRotationAngle = transform.eulerAngles.y;
            float currentHeight = transform.position.y;

            // With rotationDamping 2 at 60 fps the factor is about 0.033, so each frame closes
            // about 3% of the angle gap; a damping of zero leaves that axis fixed.
            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

            Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

            // Set the position of the camera on the x-z plane to:
            // distance meters behind the target
            transform.position = target.position;
            transform.position -= currentRotation * Vector3.forward * distance;

            // Set the height of the camera
            transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

            // Always look at the target
            transform.LookAt(target);
        }
    }
}
