/*
 * Spins the object continuously around its own local X, Y or Z axis, chosen once in Start.
 */
using UnityEngine;

// 给对象添加旋转动画

public class Rotation : MonoBehaviour
{

    public enum RotationDir
    {
        X,
        Y,
        Z
    }

    public float angle = -300;
    public RotationDir rotationDir = RotationDir.Z;


    Vector3 v;
    Transform mTrans;

    void Start()
    {
        mTrans = transform;
        switch (rotationDir)
        {
            case RotationDir.X:
                v = new Vector3(1, 0, 0);
                break;
            case RotationDir.Y:
                v = new Vector3(0, 1, 0);
                break;
            case RotationDir.Z:
                v = new Vector3(0, 0, 1);
                break;
            default:
                break;
        }
    }


    void Update()
    {
        // Scaling by deltaTime makes angle a rate in degrees per second; the default of -300 turns
        // a little under one full turn per second, in the negative direction.
        mTrans.Rotate(v, angle * (Time.deltaTime));
    }
}
