/*
 * Bends the world through two global shader curvature values and rolls the main camera to match.
 * Start sends the start values, aims the targets at EndX and the negated EndY, and schedules
 * repeating sign flips of each target. While canUpdate is true, Update eases the current curvature
 * toward the targets and sends it, with Distance, to the shader.
 */
using UnityEngine;



public class CurveController : MonoBehaviour

{

    
    //initial values
    [Range(-0.004f, 0.004f)]
    public float startX;
    float CurveX;
    
    [Range(-0.004f, 0.004f)]
    public float startY;
    float CurveY;

    [Range(-0.004f, 0.004f)]
    public float EndX;

    [Range(-0.004f, 0.004f)]
    public float EndY;

    [Range(0.001f, 0.9f)]
    public float SpeedToChange;

    [Range(5.001f, 50.1f)]
    public float TimeToChange;


    public float TargetX;
    public float TargetY;

    /// <summary>
    /// Set in Awake so other scripts can reach the instance; the last instance to wake holds it.
    /// </summary>
    public static CurveController Static;
    [Range(-20f, 20f)]
    public float Distance;



    Transform camTrans;

    public bool canUpdate;

    void Awake()
    {
        Static = this;
    }

    void Start()
    {
        camTrans = Camera.main.transform;
        TargetX = startX;
        TargetY = startY;
        CurveX = startX;
        CurveY = startY;
        Shader.SetGlobalFloat("_CurvatureX", startX);
        Shader.SetGlobalFloat("_CurvatureY", startY);
        TargetX = EndX;
        TargetY = -EndY;
        // With TimeToChange at 10, the Y target flips every 10 seconds and the X target every 40.
        InvokeRepeating("XCurve", TimeToChange*4, TimeToChange*4);
        InvokeRepeating("YCurve", TimeToChange, TimeToChange);

        Vector3 rot = new Vector3(camTrans.localEulerAngles.x, camTrans.localEulerAngles.y, CurveX * 2000f);
        camTrans.localRotation = Quaternion.Euler(rot);
    }


    void Update()
    {
        if (!canUpdate) return;

        // The blend factor is a share of the remaining gap per frame: SpeedToChange 0.5 at 0.02
        // seconds per frame closes 1 percent, so the value glides toward the target rather than
        // stepping to it.
        CurveX = Mathf.Lerp(CurveX, TargetX, SpeedToChange * Time.deltaTime);
        CurveY = Mathf.Lerp(CurveY, TargetY, SpeedToChange * Time.deltaTime);
        //pass to shader
        Shader.SetGlobalFloat("_CurvatureX", CurveX);
        Shader.SetGlobalFloat("_CurvatureY", CurveY);
        Shader.SetGlobalFloat("_Dist", Distance);

        // Roll is CurveX times 2000 degrees, so a curvature of 0.004 tilts the camera 8 degrees.
        Vector3 rot = new Vector3(camTrans.localEulerAngles.x, camTrans.localEulerAngles.y, CurveX * 2000f);
        camTrans.localRotation = Quaternion.Lerp(camTrans.localRotation, Quaternion.Euler(rot), Time.deltaTime * 10f);
    }


    void OnDisable()
    {
    }

    public void XCurve()
    {
        TargetX = -TargetX;
    }

    public void YCurve()
    {
        TargetY = -TargetY;
    }
}
