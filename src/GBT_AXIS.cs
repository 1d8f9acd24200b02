/// <summary>
/// Groups vectors as public mutable fields: two three-element arrays, UAInertial and UAPlane, plus
/// single NormalPlane, ULiftForce and UOmegaLift vectors. The constructor gives every field, and
/// every array slot, a zero vector before any caller reads them.
/// </summary>
public class GBT_AXIS
{
    public GBT_VEC3[] UAInertial;
    public GBT_VEC3 NormalPlane;
    public GBT_VEC3[] UAPlane;
    public GBT_VEC3 ULiftForce;
    public GBT_VEC3 UOmegaLift;

	public GBT_AXIS()
	{
        UAInertial = new GBT_VEC3[3] ;
        UAPlane = new GBT_VEC3[3] ;
        for (int NumWay = 0; NumWay < 3; NumWay++)
        {
            UAInertial[NumWay] = new GBT_VEC3(0,0,0);
            UAPlane[NumWay] = new GBT_VEC3(0,0,0);
        }
        NormalPlane = new GBT_VEC3(0,0,0) ;
        ULiftForce = new GBT_VEC3(0,0,0) ;
        UOmegaLift = new GBT_VEC3(0,0,0);

        UAInertial[0].SetValue(0, 0, 0) ;
        UAInertial[1].SetValue(0, 0, 0) ;
        UAInertial[2].SetValue(0, 0, 0) ;

        UAPlane[0].SetValue(0, 0, 0);
        UAPlane[1].SetValue(0, 0, 0);
        UAPlane[2].SetValue(0, 0, 0);

    }
}
