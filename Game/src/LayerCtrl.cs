/*
 * Holds physics layer masks and layer indices for bullets, planes, props, traps and scene objects
 * through a static instance. Awake fills the indices from layer names, and the mask fields are not
 * assigned here, so they keep their serialized values.
 */
using UnityEngine;

public class LayerCtrl : MonoBehaviour
{
    public static LayerCtrl instance;

    public LayerMask bulletMask;
    public LayerMask bullet2dMask;
    public LayerMask planeMask;
    public LayerMask propsMask;
    public LayerMask trapsMask;
    public LayerMask sceneMask;
    public LayerMask traps3DMask;

    public int bulletLayer;
    public int bullet2dLayer;
    public int planeLayer;
    public int propsLayer;
    public int trapsLayer;
    public int sceneLayer;
    public int trans3DLayer;

    /// <summary>
    /// Does nothing; the static instance is set in Awake.
    /// </summary>
    public static void Init()
    {
    }

    private void Awake()
    {
        instance = this;
        // LayerMask.NameToLayer returns -1 for a name not defined in the project's layers.
        bulletLayer = LayerMask.NameToLayer("Bullet");
        bullet2dLayer = LayerMask.NameToLayer("Bullet2d");
        planeLayer = LayerMask.NameToLayer("Plane");
        propsLayer = LayerMask.NameToLayer("Props");
        trapsLayer = LayerMask.NameToLayer("Traps");
        sceneLayer = LayerMask.NameToLayer("Scene");
        trans3DLayer = LayerMask.NameToLayer("Traps3D");
    }
}
