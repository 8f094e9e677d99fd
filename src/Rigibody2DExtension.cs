/*
 * Shortcuts that assign a fixed constraint mask to a Rigidbody2D. Each one replaces the whole mask
 * rather than adding to it, so calling ConstraintsX and then ConstraintsY leaves only Y frozen.
 */
using UnityEngine;
using UnityEngine.UI;

public static class Rigibody2DExtension
{


    public static void Constraints_X(this Rigidbody2D rigidbody)
    {
        // The bitwise complement sets every flag except FreezePositionX, so X movement stays free
        // while Y and rotation are frozen. Constraints_Y does the same for Y.
        rigidbody.constraints = ~RigidbodyConstraints2D.FreezePositionX;
    }

    public static void ConstraintsX(this Rigidbody2D rigidbody)
    {
        rigidbody.constraints = RigidbodyConstraints2D.FreezePositionX;
    }


    public static void Constraints_Y(this Rigidbody2D rigidbody)
    {
        rigidbody.constraints = ~RigidbodyConstraints2D.FreezePositionY;
    }
    public static void ConstraintsY(this Rigidbody2D rigidbody)
    {
        rigidbody.constraints = RigidbodyConstraints2D.FreezePositionY;
    }


    public static void Constraints_XY(this Rigidbody2D rigidbody)
    {
        rigidbody.constraints = RigidbodyConstraints2D.FreezePositionY | RigidbodyConstraints2D.FreezePositionX;
    }


    public static void Constraints_Rotation(this Rigidbody2D rigidbody)
    {
        rigidbody.constraints = RigidbodyConstraints2D.FreezeRotation;
    }

    public static void Constraints_All(this Rigidbody2D rigidbody)
    {
        rigidbody.constraints = RigidbodyConstraints2D.FreezeAll;
    }
    public static void Constraints_NoAll(this Rigidbody2D rigidbody)
    {
        rigidbody.constraints = RigidbodyConstraints2D.None;
    }
}
