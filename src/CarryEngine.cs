/*
 * Simulates the path of a spinning ball with fixed time steps. The ball flies under drag, lift,
 * gravity, spin decay and wind that grows with height, then bounces and rolls or slips on a
 * horizontal ground plane. GetTrajectoryVW turns an rpm spin vector into a magnitude and two
 * angles and hands off to GetTrajectoryRS. GetTrajectoryRS splits the wind into speed and
 * direction, fills a fresh GBT_DATA with fixed physics, tuning and constant values plus the
 * caller's launch values, and calls CalculateTrajectory. That method runs a flight, bounce and
 * roll state machine over preallocated arrays, refills the caller's lists with every stored state,
 * and reports the state at the first bounce.
 */
using UnityEngine;
using System.Collections.Generic;

public class CarryEngine
{
    /// <summary>
    /// Ball states for the step loop, held in the int bsType. BS_FLY integrates airborne motion,
    /// BS_BOUNCE applies one contact change without moving the ball, and BS_ROLL moves the ball
    /// along the ground plane.
    /// </summary>
    private enum BS_TYPE
    {
        BS_FLY,
        BS_BOUNCE,
        BS_ROLL,
    };

    /// <summary>
    /// Sub-state used only inside BS_ROLL. RS_NOSLIP is chosen when the rolling speed from spin
    /// matches the ball velocity within epsilon and the in-plane force ratio stays below the mean
    /// friction; every other case is RS_SLIP.
    /// </summary>
    private enum RS_TYPE
    {
        RS_NOSLIP,
        RS_SLIP,
    };

    /// <summary>
    /// pi comes from 4*atan(1), computed by Mathf in float, so it carries float precision.
    /// rpm2rad_s is pi/30 because 1 rpm is 2*pi/60 rad/s; for example, 3000 rpm times rpm2rad_s
    /// gives about 314.16 rad/s.
    /// </summary>
    public static double pi = 4 * Mathf.Atan(1);
    public static double deg2rad = pi / 180.0;
    public static double rpm2rad_s = pi / 30.0;
    public static double rad2deg = 180.0 / pi;
    public static double rad_s2rpm = 30.0 / pi;

    /// <summary>
    /// StoV and OtoW turn degrees into radians with DtoR, which is built from this float literal.
    /// VtoS and WtoO go back through deg2rad, which is built from pi above.
    /// </summary>
    public static double D3DX_PI = 3.14159265f;
    public static double DtoR = D3DX_PI / 180;

    /// <summary>
    /// No instance state is kept; every method works only on its arguments and the static fields.
    /// </summary>
    public CarryEngine()
    {
    }

    //============================================================================
    // Function : FPEqual
    // Description : Check float point equal.
    //============================================================================
    public bool FPEqual(double a, double b)
    {
        // Values count as equal when FPCompare reports 0, that is, when they fall within its
        // absolute or relative tolerance.
        if (FPCompare(a, b) == 0)
        {
            return true;
        }
        return false;
    }

    //============================================================================
    // Function : FPCompare
    // Description : Check float point big.
    //============================================================================
    public int FPCompare(double a, double b)
    {
        // The result is 0 when the absolute gap is below fEpsilon or the gap relative to the
        // larger magnitude is below fRate. Otherwise it is the sign of a-b. For example, a=2 and
        // b=1 give a gap of 1 and a relative gap of 0.5, so the result is 1.
        double fEpsilon = 1.0E-8f;
        double fRate = 1.0E-8f;

        if (Mathf.Abs((float)(a - b)) < fEpsilon)
        {
            return 0;
        }

        // The gap is divided by the larger magnitude so the relative test gives the same answer
        // whichever argument comes first. That magnitude cannot be zero here, because two zeros
        // already returned 0 at the absolute test.
        if (Mathf.Abs((float)(a)) > Mathf.Abs((float)(b)))
        {
            if (Mathf.Abs((float)(a - b)) / Mathf.Abs((float)(a)) < fRate)
            {
                return 0;
            }
        }
        else
        {
            if (Mathf.Abs((float)(a - b)) / Mathf.Abs((float)(b)) < fRate)
            {
                return 0;
            }
        }
        // Neither tolerance matched, so the sign of the raw difference decides the order.
        if (a - b > 0)
        {
            return 1;
        }
        else
        {
            return -1;
        }
    }

    //============================================================================
    // Function : Input_Physics
    // Description : Calculate Input_Physics.
    //============================================================================
    public void Input_Physics(ref GBT_DATA.physics_st physics)
    {
        // Sets fixed ball and air constants. Area is the cross-section pi*r^2 and InertiaMoment is
        // 0.4*m*r^2, the solid-sphere value. With r=0.0214 this gives Area of about 0.0014387 and
        // inertia of about 8.4265e-6. GetTrajectoryRS overwrites del_time with the caller's step
        // after this call.
        physics.ball_mass = 0.046f;
        physics.ball_diameter = 0.0428f;
        physics.gravity = 9.80f;
        physics.del_time = 0.01f;
        physics.air_density = 1.2045f;
        physics.air_Mu = 1.81e-5f;
        physics.air_Nu = 15.0e-6f;
        physics.Area = D3DX_PI * (physics.ball_diameter / 2) * (physics.ball_diameter / 2);
        physics.InertiaMoment = 0.4 * physics.ball_mass * (physics.ball_diameter / 2) * (physics.ball_diameter / 2);
    }

    //============================================================================
    // Function : Input_Tuning
    // Description : Calculate Input_Tuning.
    //============================================================================
    public void Input_Tuning(ref GBT_DATA.tuning_st tuning)
    {
        // Sets the tuning constants. Stop_Speed ends the simulation, and Epsilon serves as the
        // plane-axis tolerance, the small-value threshold in rolling, and the launch-height
        // margin.
        tuning.restitution_coeff = 0.2f;
        tuning.friction_coeff = 0.2f;
        tuning.roll_coeff = 0.07f;
        tuning.Stop_Speed = 0.2f;
        tuning.Epsilon = 1.0e-04f;

        // The lists are appended to, not cleared. One call adds five (0,0) pairs followed by nine
        // table pairs, so a fresh struct ends with 14 entries in each list, and a second call
        // would append 14 more.
        for (int i = 0; i < 5; i++)
        {
            tuning.modi_X.Add(0.0);
            tuning.modi_Y.Add(0.0);
        }

        double[] x = { 0.0, 0.06f, 0.07f, 0.075f, 0.08f, 0.09f, 0.11f, 0.14f, 0.15f };
        double[] y = { 1.0, 0.9f, 0.87f, 0.86f, 0.87f, 0.88f, 0.9f, 0.95f, 1.0 };

        for (int i = 0; i < 9; i++)
        {
            tuning.modi_X.Add(x[i]);
            tuning.modi_Y.Add(y[i]);
        }
    }

    //============================================================================
    // Function : Input_Parameters
    // Description : Calculate Input_Parameters.
    //============================================================================
    public void Input_Parameters(ref GBT_DATA.input_st input)
    {
        // Fills one fixed launch: speed, rpm, elevation alpha and azimuth beta in degrees for
        // StoV, and spin-axis angles theta and psai in degrees for OtoW.
        input.velocity = 67.05409240722656;
        input.rpm = 3000;
        input.alpha = 10.000000;
        input.beta = 5.000000;
        input.theta = -10.000000;
        input.psai = 8.000000;
        input.delt = 0.010000f;
        input.WindOnOff = 1;
        input.WindVel = 4.4f;

        input.measure_Height = 10.0;
        input.exponent = 2;
        // The coefficient is chosen so that wind at height z equals coeff*z^(1/exponent), and it
        // reaches WindVel exactly at measure_Height. For example, 4.4/sqrt(10) is about 1.3914,
        // which gives about 2.2 m/s at a height of 2.5.
        input.WindHeightCoff = input.WindVel / Mathf.Pow((float)(input.measure_Height), (float)(1.0 / input.exponent));

        // This direction is not unit length. CalculateTrajectory normalizes VecWindDir before
        // using it for the relative air velocity.
        input.VecWindDir.m[0] = 1.0;
        input.VecWindDir.m[1] = -1.0;
        input.VecWindDir.m[2] = 0.0;
    }

    //============================================================================
    // Function : Input_Parameters2
    // Description : Calculate Input_Parameters with paramter.
    //============================================================================
    public void Input_Parameters2(ref GBT_DATA.input_st input,
        double speed, double alpha, double beta, double rpm, double theta, double psai, double delt,
        int WindOnOff, double WindVal, double WindDirX, double WindDirY, double WindDirZ)
    {
        // Copies the caller's launch and wind values. GetTrajectoryRS passes the wind vector's
        // length as WindVal and its unit direction as WindDirX..Z.
        input.velocity = speed;
        input.rpm = rpm;
        input.alpha = alpha;
        input.beta = beta;
        input.theta = theta;
        input.psai = psai;
        input.delt = delt;
        input.WindOnOff = WindOnOff;
        input.WindVel = WindVal;

        // Uses the same reference height and exponent as Input_Parameters. A WindVal of 0 makes
        // the coefficient 0, which the step loop treats as no wind at any height.
        input.measure_Height = 10.0;
        input.exponent = 2;
        input.WindHeightCoff = input.WindVel / Mathf.Pow((float)(input.measure_Height), (float)(1.0 / input.exponent));

        SetVector(ref input.VecWindDir, WindDirX, WindDirY, WindDirZ);
    }

    //============================================================================
    // Function : Input_Constant
    // Description : Calculate Input_Constant.
    //============================================================================
    public void Input_Constant(ref GBT_DATA.const_data_st const_data)
    {
        // Numarray fixes the length of every state array in CalculateTrajectory, and so caps a run
        // at 999 steps. BounceCount goes up by one on each bounce step.
        const_data.Numarray = 1000;
        const_data.deg2rad = D3DX_PI / 180;
        const_data.rpm2rad_s = D3DX_PI / 30;
        const_data.BounceCount = 0;
    }

    //============================================================================
    // Function : SetVector
    // Description : Calculate SetVector.
    //============================================================================
    public void SetVector(ref GBT_VEC3 v, double x, double y, double z)
    {
        // Writes the three components in place into v.m.
        v.m[0] = x;
        v.m[1] = y;
        v.m[2] = z;
    }

    //============================================================================
    // Function : CopyVector
    // Description : Calculate CopyVector.
    //============================================================================
    public void CopyVector(ref GBT_VEC3 dest, GBT_VEC3 src)
    {
        // Copies the three values one by one into dest.m.
        SetVector(ref dest, src.m[0], src.m[1], src.m[2]);
    }

    //============================================================================
    // Function : Make_Axis
    // Description : Calculate Make_Axis.
    //============================================================================
    public void Make_Axis(ref GBT_AXIS axis)
    {
        // The inertial frame is the identity basis, with Z as the vertical axis (flight subtracts
        // gravity from component 2). The plane frame and lift axes start at zero and are filled by
        // Get_Plane_Axis and the step loop.
        SetVector(ref axis.UAInertial[0], 1.0, 0.0, 0.0);
        SetVector(ref axis.UAInertial[1], 0.0, 1.0, 0.0);
        SetVector(ref axis.UAInertial[2], 0.0, 0.0, 1.0);

        SetVector(ref axis.NormalPlane, 0.0, 0.0, 0.0);
        SetVector(ref axis.UAPlane[0], 0.0, 0.0, 0.0);
        SetVector(ref axis.UAPlane[1], 0.0, 0.0, 0.0);
        SetVector(ref axis.UAPlane[2], 0.0, 0.0, 0.0);
        SetVector(ref axis.ULiftForce, 0.0, 0.0, 0.0);
        SetVector(ref axis.UOmegaLift, 0.0, 0.0, 0.0);
    }

    //============================================================================
    // Function : Init_Velocity_Vector
    // Description : Calculate Init_Velocity_Vector.
    //============================================================================
    public void Init_Velocity_Vector(ref GBT_VEC.Velocity_st Velocity)
    {
        // Zeroes every velocity scratch vector. Some, such as DrvRwPln, are written only in the
        // bounce branch, so they hold zero until the first bounce.
        SetVector(ref Velocity.Unit, 0.0, 0.0, 0.0);
        SetVector(ref Velocity.Old, 0.0, 0.0, 0.0);
        SetVector(ref Velocity.Delta, 0.0, 0.0, 0.0);
        SetVector(ref Velocity.Temp, 0.0, 0.0, 0.0);
        SetVector(ref Velocity.NewPln, 0.0, 0.0, 0.0);
        SetVector(ref Velocity.OldPln, 0.0, 0.0, 0.0);
        SetVector(ref Velocity.RwNewPln, 0.0, 0.0, 0.0);
        SetVector(ref Velocity.RwOldPln, 0.0, 0.0, 0.0);
        SetVector(ref Velocity.DelBouncePln, 0.0, 0.0, 0.0);
        SetVector(ref Velocity.GapPln, 0.0, 0.0, 0.0);
        SetVector(ref Velocity.DrvPln, 0.0, 0.0, 0.0);
        SetVector(ref Velocity.DrvRwPln, 0.0, 0.0, 0.0);

        Velocity.sOld = 0.0;
    }

    //============================================================================
    // Function : Init_Omega_Vector
    // Description : Calculate Init_Omega_Vector.
    //============================================================================
    public void Init_Omega_Vector(ref GBT_VEC.Omega_st Omega)
    {
        // Zeroes the spin scratch vectors and the rpm trackers before the step loop starts.
        SetVector(ref Omega.Unit, 0.0, 0.0, 0.0);
        SetVector(ref Omega.Temp, 0.0, 0.0, 0.0);
        SetVector(ref Omega.NewPln, 0.0, 0.0, 0.0);
        SetVector(ref Omega.OldPln, 0.0, 0.0, 0.0);
        SetVector(ref Omega.Old, 0.0, 0.0, 0.0);
        SetVector(ref Omega.DelPureBouncePln, 0.0, 0.0, 0.0);

        Omega.sRPM_Old = 0.0;
        Omega.sRPMpure = 0.0;
    }

    //============================================================================
    // Function : Init_Locus_Vector
    // Description : Calculate Init_Locus_Vector.
    //============================================================================
    public void Init_Locus_Vector(ref GBT_VEC.Locus_st Locus)
    {
        // Zeroes the position scratch vectors.
        SetVector(ref Locus.Old, 0.0, 0.0, 0.0);
        SetVector(ref Locus.Temp, 0.0, 0.0, 0.0);
        SetVector(ref Locus.Delta, 0.0, 0.0, 0.0);
    }

    //============================================================================
    // Function : Init_Force_Vector
    // Description : Calculate Init_Force_Vector.
    //============================================================================
    public void Init_Force_Vector(ref GBT_VEC.Force_st Force)
    {
        // Zeroes the rolling-force vectors, which only the BS_ROLL branch writes.
        SetVector(ref Force.GravityPln, 0.0, 0.0, 0.0);
        SetVector(ref Force.WindPln, 0.0, 0.0, 0.0);
        SetVector(ref Force.SlipPln, 0.0, 0.0, 0.0);
        SetVector(ref Force.DragPln, 0.0, 0.0, 0.0);
        SetVector(ref Force.BodyPln, 0.0, 0.0, 0.0);
        SetVector(ref Force.FfrictionPln, 0.0, 0.0, 0.0);
    }

    /*************************************************************
    * Function : VtoS
    * Description : Changing velocity,alpha and beta from Vector 
    * **********************************************************/
    public void VtoS(GBT_VEC3 V, ref double Speed, ref double alpha, ref double beta)
    {
        // Inverse of StoV. alpha is the elevation found from the horizontal share of the speed,
        // signed by Z. beta is the azimuth from +Y toward +X. For example, V=(1,-1,0) gives alpha
        // 0, and beta is asin(0.707)=45, folded to 135 because y<0 and x>0. A zero or purely
        // vertical vector gives alpha 0 and beta 0.
        double temp;

        temp = Mathf.Sqrt((float)(V.m[0] * V.m[0] + V.m[1] * V.m[1]));
        Speed = Mathf.Sqrt((float)(V.m[0] * V.m[0] + V.m[1] * V.m[1] + V.m[2] * V.m[2]));

        if (!FPEqual(Speed, 0) && !FPEqual(temp, 0))
        {
            alpha = (double)(Mathf.Acos((float)(temp / Speed))) / deg2rad;
            // temp never exceeds Speed, so acos returns 0..90 degrees; the sign of Z then marks
            // climbing or falling.
            if (V.m[2] < 0)
            {
                alpha = -alpha;
            }

            beta = (double)(Mathf.Asin((float)(V.m[0] / temp))) / deg2rad;
            // asin only covers -90..90, so vectors pointing toward -Y are mirrored into the back
            // half: 180-beta for positive x, -180-beta otherwise.
            if (V.m[1] < 0)
            {
                if (V.m[0] > 0)
                    beta = 180 - beta;
                else
                    beta = -180 - beta;
            }
        }
        else
        {
            alpha = 0;
            beta = 0;
        }
    }

    //============================================================================
    // Function : WtoO
    // Description : Calculate WtoO.
    //============================================================================
    public void WtoO(GBT_VEC3 W, ref double Omega, ref double theta, ref double psai)
    {
        // Inverse of OtoW. theta is negated when W.z>0 because OtoW stores -Omega*sin(theta) in z,
        // and psai comes from the acos of x over the horizontal length, negated for y<0. For
        // example, W=(0,-1,0) gives theta 0 and psai -90, and OtoW(1,0,-90) rebuilds (0,-1,0).
        double temp;

        Omega = Mathf.Sqrt((float)(W.m[0] * W.m[0] + W.m[1] * W.m[1] + W.m[2] * W.m[2]));
        temp = Mathf.Sqrt((float)(W.m[0] * W.m[0] + W.m[1] * W.m[1]));

        if (!FPEqual(Omega, 0) && !FPEqual(temp, 0))
        {
            theta = (double)(Mathf.Acos((float)(temp / Omega))) / deg2rad;

            if (W.m[2] > 0)
            {
                theta = -theta;
            }

            psai = (double)(Mathf.Acos((float)(W.m[0] / temp))) / deg2rad;
            if (psai < 0)
            {
                if (W.m[1] < 0)
                    psai = 180 - psai;
                else
                    psai = -180 - psai;
            }
            else
            {
                if (W.m[1] < 0)
                    psai = -psai;
            }
        }
        else
        {
            theta = 0;
            psai = 0;
        }
    }

    /*****************************************************************
    * Function : StoV
    * Description : Changing Vector from velocity,alpha and beta
    * Input : double speed, double alpha, double beta
    * Output : GBT_VEC3 &V
    * **************************************************************/
    public void StoV(double Speed, double alpha, double beta,
                                   ref GBT_VEC3 V)
    {
        // Turns spherical angles into a Cartesian vector: alpha is the elevation and beta is the
        // azimuth from +Y toward +X. For example, speed 10, alpha 30 and beta 0 give (0, 8.66, 5).
        V.m[0] = Speed * Mathf.Cos((float)(DtoR * alpha)) * Mathf.Sin((float)(DtoR * beta));
        V.m[1] = Speed * Mathf.Cos((float)(DtoR * alpha)) * Mathf.Cos((float)(DtoR * beta));
        V.m[2] = Speed * Mathf.Sin((float)(DtoR * alpha));
    }

    //============================================================================
    // Function : OtoW
    // Description : Calculate OtoW.
    //============================================================================
    public void OtoW(double Omega, double theta, double psai, ref GBT_VEC3 W)
    {
        // Spin axis from its angles: psai turns from +X toward +Y and a positive theta tilts the
        // axis below horizontal. For example, Omega 1, theta 0 and psai 90 give (0,1,0).
        W.m[0] = Omega * Mathf.Cos((float)(DtoR * theta)) * Mathf.Cos((float)(DtoR * psai));
        W.m[1] = Omega * Mathf.Cos((float)(DtoR * theta)) * Mathf.Sin((float)(DtoR * psai));
        W.m[2] = -Omega * Mathf.Sin((float)(DtoR * theta));
    }

    /// <summary>
    /// rpm/60*2*pi in float arithmetic, the same factor as rpm2rad_s: 3000 rpm becomes about 314.16
    /// rad/s.
    /// </summary>
    public float RPMtoRADS(float fRPM)
    {
        return (float)(fRPM / 60.0f * 2.0f * D3DX_PI);
    }

    //============================================================================
    // Function : get_SP
    // Description : Calculate get_SP.
    //============================================================================
    public double get_SP(double rpm, double dia, double speed)
    {
        // Spin parameter: the surface speed omega*r divided by the speed, clamped to [0.01, 1].
        // For example, 3000 rpm, diameter 0.0428 and speed 67.05 give 314.16*0.0214/67.05, about
        // 0.1003. Near-zero speeds are raised to 0.0001 so the division stays finite, and negative
        // rpm clamps to 0.01.
        double radius;
        double SP;

        radius = dia / 2;
        if (Mathf.Abs((float)speed) < 0.0001f)
            speed = 0.0001;

        SP = rpm * (D3DX_PI / 30) * radius / speed;

        if (SP >= 1.0)
            SP = 1.0;
        else if (SP <= 0.01f)
            SP = 0.01f;

        return SP;
    }

    //============================================================================
    // Function : get_CD
    // Description : Calculate get_CD.
    //============================================================================
    public double get_CD(double SP)
    {
        // Quartic fit in SP, evaluated only on the [0.01, 1] range that get_SP returns. At SP=0.1
        // it gives about 0.2335, and at SP=1 about 0.487.
        double sp2, sp3, sp4;
        double CD;

        sp2 = SP * SP;
        sp3 = sp2 * SP;
        sp4 = sp3 * SP;

        CD = 1.2593f * sp4 - 2.7578f * sp3 + 1.5941f * sp2 + 0.1902f * SP + 0.2012f;
        return CD;
    }

    //============================================================================
    // Function : get_CL
    // Description : Calculate get_CL.
    //============================================================================
    public double get_CL(double SP)
    {
        // Lift coefficient as a quartic in SP; at SP=0.1 it gives about 0.1741. Flight scales the
        // lift force by it.
        double sp2, sp3, sp4;
        double CL;

        sp2 = SP * SP;
        sp3 = sp2 * SP;
        sp4 = sp3 * SP;

        CL = -0.5366f * sp4 + 1.5976f * sp3 - 1.9414f * sp2 + 1.2718f * SP + 0.0648f;
        return CL;
    }

    //============================================================================
    // Function : get_CM
    // Description : Calculate get_CM.
    //============================================================================
    public double get_CM(double SP)
    {
        // Exponential fit, so the result is positive and grows with SP; at SP=0.1 it is
        // exp(-6.329), about 0.00178. Only the flight spin-decay formula uses it.
        double CM = 0;

        CM = Mathf.Exp((float)(3.78f * SP - 6.707f));

        return CM;
    }

    //============================================================================
    // Function : normalize
    // Description : normalization.
    // input : GBT_VEC3 v, GBT_VEC3 &norm
    // output :
    //============================================================================
    public void Normalize(GBT_VEC3 v, ref GBT_VEC3 norm)
    {
        // Lengths at or below 0.0001 are replaced by 0.0001, so a zero vector stays zero instead
        // of becoming NaN. A vector that short comes out shorter than unit length. The length is
        // taken before any write, so v and norm may be the same vector, as the slip branch uses
        // it.
        double sum = Mathf.Sqrt((float)(v.m[0] * v.m[0] + v.m[1] * v.m[1] + v.m[2] * v.m[2]));
        if (Mathf.Abs((float)sum) <= 0.0001f)
            sum = 0.0001f;

        norm.m[0] = v.m[0] / sum;
        norm.m[1] = v.m[1] / sum;
        norm.m[2] = v.m[2] / sum;
    }

    //============================================================================
    // Function : normalize
    // Description : normalization.
    //============================================================================
    public void Normalize(ref GBT_VEC3 v)
    {
        // Same guard as the two-argument version, applied in place.
        double sum = Mathf.Sqrt((float)(v.m[0] * v.m[0] + v.m[1] * v.m[1] + v.m[2] * v.m[2]));
        if (Mathf.Abs((float)sum) <= 0.0001f)
            sum = 0.0001f;

        v.m[0] = v.m[0] / sum;
        v.m[1] = v.m[1] / sum;
        v.m[2] = v.m[2] / sum;
    }

    /**
    * normalization 2dimensional vector.
    *
    * v    [in] 2dimension vector
    * norm [out] normalized vector
    */
    public void Normalize2D(GBT_VEC2 v, ref GBT_VEC2 norm)
    {
        // Two-dimensional form with the same 0.0001 length guard. A zero in-plane velocity yields
        // a zero direction.
        double sum = Mathf.Sqrt((float)(v.m[0] * v.m[0] + v.m[1] * v.m[1]));
        if (Mathf.Abs((float)sum) <= 0.0001f)
            sum = 0.0001f;

        norm.m[0] = v.m[0] / sum;
        norm.m[1] = v.m[1] / sum;
    }

    /*************************************************************************
    * Function : vector_product
    * Description : Calculate outside product.
    *
    * Input :  F,S  GBT_VEC3
    * OutPut : GBT_VEC3
    * First[In ]     First  vector
    * Second[In ]    Second vector
    * Ans  [ Out ]    outside product vector
    **************************************************************************/
    public void Vector_product(GBT_VEC3 FirstVector, GBT_VEC3 SecondVector,
        ref GBT_VEC3 Ans)
    {
        // Right-handed cross product First x Second; for example, (1,0,0) x (0,1,0) gives (0,0,1).
        Ans.m[0] = FirstVector.m[1] * SecondVector.m[2]
              - FirstVector.m[2] * SecondVector.m[1];

        Ans.m[1] = -FirstVector.m[0] * SecondVector.m[2]
              + FirstVector.m[2] * SecondVector.m[0];

        Ans.m[2] = FirstVector.m[0] * SecondVector.m[1]
              - FirstVector.m[1] * SecondVector.m[0];
    }

    /***********************************************************************
    * Function : cosine_product
    * Description : Calculate angle between vectors.
    *
    * Input : FirstVector,SecondVector  GBT_VEC3
    * OutPut : double
    * FirstVector[In]    First vector
    * SecondVector[In]   Second Vector
    * angle [Out]  angle in radian
    ***********************************************************************/
    public double Cosine_product(GBT_VEC3 FirstVector, GBT_VEC3 SecondVector)
    {
        // acos of the dot product, in radians. This equals the angle between the vectors only when
        // both have unit length. The bounce branch passes the negated ground normal and the
        // normalized velocity, giving 0 for a straight-down hit and pi/2 for a grazing one.
        double temp = FirstVector.m[0] * SecondVector.m[0] + FirstVector.m[1] * SecondVector.m[1] + FirstVector.m[2] * SecondVector.m[2];
        double angle = Mathf.Acos((float)temp);

        return angle;
    }

    /************************************************************************
    * Function : dot_product
    * Description : Calculate Scalar product.
    *
    * Input : FirstVector,SecondVector  GBT_VEC3
    * OutPut : double
    * FirstVector[In]   First vector
    * SecondVector[In]  Second vector
    * scalar [IN ] Scalar product
    *************************************************************************/
    public double Dot_product(GBT_VEC3 FirstVector, GBT_VEC3 SecondVector)
    {
        // Plain sum of component products; the step loop uses it for projections onto frame axes.
        double temp = FirstVector.m[0] * SecondVector.m[0] + FirstVector.m[1] * SecondVector.m[1] + FirstVector.m[2] * SecondVector.m[2];
        double scalar = temp;

        return scalar;
    }

    /************************************************************************
    /* Function : VectorSize                                              */
    /* Description : Calculate  vector size.                    */
    /*        */
    /* Input : f  GBT_VEC3 size                         */
    /* OutPut : double                                              */
    /*           first [in]       vector                      */
    /************************************************************************/
    public double VectorSize(GBT_VEC3 d)
    {
        // Euclidean length through Mathf.Sqrt in float.
        double size = Mathf.Sqrt((float)(d.m[0] * d.m[0] + d.m[1] * d.m[1] + d.m[2] * d.m[2]));
        return size;
    }

    /************************************************************************
    /* Function : SolveEQ                                                 */
    /* Description : Calculate  SolveEQ.                                    */
    /*        */
    /* Input : a, b, c  quadratic coefficients                          */
    /* OutPut : double                                              */
    /*           positive solution                                  */
    /************************************************************************/
    public double SolveEQ(double a, double b, double c)
    {
        // Solves a*t^2+b*t+c=0 and prefers the smallest positive root. A touchdown with a=-4.9,
        // b=-1 and c=0.01 gives roots of -0.2136 and 0.00955, so 0.00955 s is returned.
        double ans1 = (-b + Mathf.Sqrt((float)(b * b - 4 * a * c))) / (2 * a);
        double ans2 = (-b - Mathf.Sqrt((float)(b * b - 4 * a * c))) / (2 * a);

        double small = 0.0001f;
        double answ = small;

        // Two positive roots give the smaller one, a single positive root is taken as is, and a
        // zero product returns the larger root. Every other case falls back to 0.0001.
        if (ans1 > 0 && ans2 > 0)
            answ = Mathf.Min((float)ans1, (float)ans2);
        else if (ans1 > 0 && ans2 < 0)
            answ = ans1;
        else if (ans1 < 0 && ans2 > 0)
            answ = ans2;
        else if ((ans1 * ans2) == 0.0)
            answ = Mathf.Max((float)ans1, (float)ans2);
        else
        {
            answ = small;
        }
        return answ;
    }

    /***************************************
     * Function : Get_Plane_Axis
     * Description : Calculate plane axis .
    * Input : GBT_AXIS Axis, double epsilon
    * Output : GBT_AXIS Axis
    ****************************************/
    public void Get_Plane_Axis(ref GBT_AXIS Axis,
                                        double epsilon)
    {
        // Builds an orthonormal frame on the ground plane. When the normal is within epsilon of
        // inertial Z, the inertial axes are copied. Otherwise UAPlane[0] is n x (n x Z),
        // normalized and flipped to point up-slope, UAPlane[1] is n x UAPlane[0], and UAPlane[2]
        // is n. For example, n=(0,0.6,0.8) gives UAPlane[0]=(0,-0.8,0.6) and UAPlane[1]=(1,0,0).
        GBT_VEC3 temp1 = new GBT_VEC3();
        GBT_VEC3 temp2 = new GBT_VEC3();

        SetVector(ref temp1, 0, 0, 0);
        SetVector(ref temp2, 0, 0, 0);
        if (Mathf.Abs((float)(1.0 - Dot_product(Axis.NormalPlane, Axis.UAInertial[2]))) < epsilon)
        {
            for (int loc = 0; loc < 3; loc++)
            {
                Axis.UAPlane[0].m[loc] = Axis.UAInertial[0].m[loc];
                Axis.UAPlane[1].m[loc] = Axis.UAInertial[1].m[loc];
                Axis.UAPlane[2].m[loc] = Axis.UAInertial[2].m[loc];
            }
        }
        else
        {
            Vector_product(Axis.NormalPlane, Axis.UAInertial[2], ref temp1);
            Vector_product(Axis.NormalPlane, temp1, ref temp2);
            Normalize(ref temp2);

            // The sign flip keeps the first in-plane axis pointing up-slope, with a non-negative Z
            // component.
            if (temp2.m[2] >= 0)
            {
                CopyVector(ref Axis.UAPlane[0], temp2);
            }
            else
            {
                SetVector(ref Axis.UAPlane[0], -temp2.m[0], -temp2.m[1], -temp2.m[2]);
            }

            Vector_product(Axis.NormalPlane, Axis.UAPlane[0], ref Axis.UAPlane[1]);
            Normalize(ref Axis.UAPlane[1]);

            CopyVector(ref Axis.UAPlane[2], Axis.NormalPlane);
        }
    }

    /***************************************
    * Function : GetTrajectoryVW
    * Description : RPM->RAD/S.
    * Input : double Vx, double Vy, double Vz,
    *         double Wx, double Wy, double Wz
    * Output : double Vx_fb, double Vy_fb, double Vz_fb,
    *          double Wx_fb, double Wy_fb, double Wz_fb, int &iFbIdx
    ****************************************/
    public void GetTrajectoryVW(ref List<double> X, ref List<double> Y, ref List<double> Z, ref List<double> tout,
                                    ref List<double> vVx, ref List<double> vVy, ref List<double> vVz,
                                    ref List<double> vWx, ref List<double> vWy, ref List<double> vWz,
                                    ref double Xfb, ref double Yfb, ref double Zfb,
                                    ref double Vx_fb, ref double Vy_fb, ref double Vz_fb,
                                    ref double Wx_fb, ref double Wy_fb, ref double Wz_fb, ref int iFbIdx,
                                    double Vx, double Vy, double Vz,
                                    double Wx, double Wy, double Wz, double delT,
                                    int iWindOnOff, double WindX, double WindY, double WindZ, double del_time, bool bZeroBounce)
    {
        // Takes a spin vector in rpm per axis and reduces it to the magnitude and angles that
        // GetTrajectoryRS expects.
        double omega, theta, psai, V_rpm;
        GBT_VEC3 vecV = new GBT_VEC3();
        GBT_VEC3 Wtmp = new GBT_VEC3();
        GBT_VEC3 vecW = new GBT_VEC3();

        omega = 0.0;
        theta = 0.0;
        psai = 0.0;
        V_rpm = 0.0;

        // Each axis is converted to rad/s first, so WtoO works in the same units that
        // CalculateTrajectory stores.
        Wtmp.m[0] = RPMtoRADS((float)Wx);
        Wtmp.m[1] = RPMtoRADS((float)Wy);
        Wtmp.m[2] = RPMtoRADS((float)Wz);

        SetVector(ref vecV, Vx, Vy, Vz);
        SetVector(ref vecW, Wtmp.m[0], Wtmp.m[1], Wtmp.m[2]);

        WtoO(vecW, ref omega, ref theta, ref psai);

        // Dividing rad/s by pi/30 gives rpm again; for example, 314.16 rad/s becomes 3000 rpm.
        V_rpm = omega / rpm2rad_s;

        GetTrajectoryRS(ref X, ref Y, ref Z, ref tout, ref vVx, ref vVy, ref vVz, ref vWx, ref vWy, ref vWz,
                        ref Xfb, ref Yfb, ref Zfb, ref Vx_fb, ref Vy_fb, ref Vz_fb,
                        ref Wx_fb, ref Wy_fb, ref Wz_fb, ref iFbIdx,
                        Vx, Vy, Vz, V_rpm, theta, psai, delT,
                        iWindOnOff, WindX, WindY, WindZ, del_time, bZeroBounce);
    }

    /***************************************
     * Function : GetTrajectoryRS
     * Description : Calculate GetTrajectoryRS
     * Input : double Speed, double alpha, double beta,
     *         double RPM, double theta, double psai, double delT
     * Output : double Vx_fb, double Vy_fb, double Vz_fb,
     *          double Wx_fb, double Wy_fb, double Wz_fb, int &iFbIdx
    ****************************************/
    public void GetTrajectoryRS(ref List<double> X, ref List<double> Y, ref List<double> Z, ref List<double> tout,
                                    ref List<double> vVx, ref List<double> vVy, ref List<double> vVz,
                                    ref List<double> vWx, ref List<double> vWy, ref List<double> vWz,
                                    ref double Xfb, ref double Yfb, ref double Zfb,
                                    ref double Vx_fb, ref double Vy_fb, ref double Vz_fb,
                                    ref double Wx_fb, ref double Wy_fb, ref double Wz_fb, ref int iFBIdx,
                                    double Speed, double alpha, double beta, double RPM, double theta, double psai, double delT,
                                    int iWindOnOff, double WindX, double WindY, double WindZ, double del_time, bool bZeroBounce)
    {
        // Splits the wind vector into its speed and unit direction. A zero-length wind gets
        // direction (0,1,0) with speed 0, so WindHeightCoff becomes 0 and the step loop applies no
        // wind.
        double Wdx, Wdy, Wdz;
        double Wleng = Mathf.Sqrt((float)(WindX * WindX + WindY * WindY + WindZ * WindZ));
        if (Wleng < 0.0000000001f)
        {
            Wdx = 0.0;
            Wdy = 1.0;
            Wdz = 0.0;
        }
        else
        {
            Wdx = WindX / Wleng;
            Wdy = WindY / Wleng;
            Wdz = WindZ / Wleng;
        }

        // A fresh GBT_DATA for each call, so BounceCount starts at 0 on every run.
        GBT_DATA data = new GBT_DATA();

        Input_Physics(ref data.physics);
        Input_Tuning(ref data.tuning);
        Input_Parameters2(ref data.input, Speed, alpha, beta, RPM, theta, psai, delT,
                                iWindOnOff, Wleng, Wdx, Wdy, Wdz);
        Input_Constant(ref data.const_data);
        // Must follow Input_Physics, which sets del_time to 0.01; this line replaces that value
        // with the caller's step.
        data.physics.del_time = del_time;

        CalculateTrajectory(ref data, ref X, ref Y, ref Z, ref tout, ref vVx, ref vVy, ref vVz, ref vWx, ref vWy, ref vWz,
                            ref Xfb, ref Yfb, ref Zfb, ref Vx_fb, ref Vy_fb, ref Vz_fb,
                            ref Wx_fb, ref Wy_fb, ref Wz_fb, ref iFBIdx, bZeroBounce);
    }

    /**
    * load CdModify parameter.
    *
    *@param[in, out] iModify    int[1]    modify edit switch.
    *@param[in, out] modi_X     double[n] modifing angular speed ratio (n>=2).
    *@param[in, out] modi_Y     double[n]    modifing Cd factor.
    *@param[in, out] modi_SP    double[1] modify sp (angular speed ratio) uplimit.
    *@param[in, out] modi_VWind   double[1] modify velocity uplimit.
    *@return     void
    */
    public void SetModiParam(ref int iModify,
        ref List<double> modi_X,
        ref List<double> modi_Y,
        ref double modi_SP,
        ref double modi_VWind)
    {
        // Enables the CD correction and sets its limits: SP below 0.13 and relative speed above
        // 55. It also appends a 14-point table of SP against CD factor. The X values rise
        // strictly, which the interpolation search in CalculateTrajectory depends on, so the lists
        // must be empty on entry.
        iModify = 1;
        modi_SP = 0.13f;
        modi_VWind = 55;

        double[] tmpsp = { 0.0000, 0.04f, 0.05f, 0.06f, 0.07f, 0.075f, 0.08f, 0.09f, 0.10f, 0.11f, 0.12f, 0.13f, 0.14f, 0.15f };
        double[] fac = { 1.000000, 0.99f, 0.91f, 0.84f, 0.80f, 0.803f, 0.805f, 0.810f, 0.812f, 0.820f, 0.850f, 0.870f, 0.920f, 1.00 };

        // num matches the length of both literal arrays.
        int num = 14;
        for (int i = 0; i < num; i++)
        {
            modi_X.Add(tmpsp[i]);
            modi_Y.Add(fac[i]);
        }
    }

    /***************************************
     * Function : CalculateTrajectory
     * Description : Calculate CalculateTrajectory.
    * Input : GBT_DATA data
    * Output : double Vx_fb, double Vy_fb, double Vz_fb,
    *          double Wx_fb, double Wy_fb, double Wz_fb, int &iFBIdx
    ****************************************/
    public void CalculateTrajectory(ref GBT_DATA data, ref List<double> X, ref List<double> Y, ref List<double> Z, ref List<double> tout,
                                    ref List<double> vVx, ref List<double> vVy, ref List<double> vVz,
                                    ref List<double> vWx, ref List<double> vWy, ref List<double> vWz,
                                    ref double Xfb, ref double Yfb, ref double Zfb,
                                    ref double Vx_fb, ref double Vy_fb, ref double Vz_fb,
                                    ref double Wx_fb, ref double Wy_fb, ref double Wz_fb, ref int iFBIdx, bool bZeroBounce)
    {
        //CD factor modifing parameters
        List<double> modi_X = new List<double>();
        List<double> modi_Y = new List<double>();

        double modi_SP = 0.13f;
        double modi_VWind = 55;
        int iModify = 1;
        // Replaces the defaults declared just above with the values and table from SetModiParam.
        SetModiParam(ref iModify, ref modi_X, ref modi_Y, ref modi_SP, ref modi_VWind);

        //CD factor modifing if edit option sets "1".
        double mod_cd_rate = 1.00;

        int loc_sp_size = modi_X.Count;
        // The outputs are cleared here and refilled after the loop with one entry per stored
        // state, so a caller can reuse its lists. All ten lists end with the same count.
        X.Clear();
        Y.Clear();
        Z.Clear();
        tout.Clear();

        vVx.Clear();
        vVy.Clear();
        vVz.Clear();
        vWx.Clear();
        vWy.Clear();
        vWz.Clear();

        // The first-bounce outputs are reset so that a run stopping before any bounce reports a
        // defined state.
        Xfb = 0.0;
        Yfb = 0.0;
        Zfb = 0.0;
        Vx_fb = 0.0;
        Vy_fb = 0.0;
        Vz_fb = 0.0;
        Wx_fb = 0.0;
        Wy_fb = 0.0;
        Wz_fb = 0.0;
        iFBIdx = 0;

        GBT_AXIS axis = new GBT_AXIS();
        Make_Axis(ref axis);

        GBT_VEC vec = new GBT_VEC();
        Init_Velocity_Vector(ref vec.Velocity);
        Init_Omega_Vector(ref vec.Omega);
        Init_Locus_Vector(ref vec.Locus);
        Init_Force_Vector(ref vec.Force);

        // Every per-state array has Numarray slots. idx points at the current state and moves up
        // by one per step.
        int Numarray = data.const_data.Numarray;

        GBT_VEC3[] array_Velocity = new GBT_VEC3[Numarray];
        double[] array_speed = new double[Numarray];
        GBT_VEC3[] array_Omega = new GBT_VEC3[Numarray];
        double[] array_rpm = new double[Numarray];
        double[] array_rpmpure = new double[Numarray];
        double[] array_BWind = new double[Numarray];

        GBT_VEC3[] array_Locus = new GBT_VEC3[Numarray];
        GBT_VEC3[] array_Acceleration = new GBT_VEC3[Numarray];
        double[] array_time = new double[Numarray];

        double time = 0;
        double delt = 0;

        GBT_VEC2 velocityPln2D = new GBT_VEC2();
        GBT_VEC2 work2D = new GBT_VEC2();
        GBT_VEC3 unitVelocityPln = new GBT_VEC3();
        GBT_VEC3 stopTime = new GBT_VEC3();

        // Each slot gets its own GBT_VEC3 before the loop writes components into it.
        for (int j = 0; j < Numarray; j++)
        {
            array_Velocity[j] = new GBT_VEC3(0.0, 0.0, 0.0);
            array_speed[j] = 0.0;
            array_Omega[j] = new GBT_VEC3(0.0, 0.0, 0.0);
            array_rpm[j] = 0.0;
            array_rpmpure[j] = 0.0;

            array_BWind[j] = 0.0;

            array_Locus[j] = new GBT_VEC3(0.0, 0.0, 0.0);
            array_Acceleration[j] = new GBT_VEC3(0.0, 0.0, 0.0);
            array_time[j] = 0.0;
        }

        // Only state 0 is seeded from the inputs; every later state comes from the step loop.
        int idx = 0;
        array_speed[idx] = data.input.velocity;

        double alpha_init = data.input.alpha;
        double beta_init = data.input.beta;
        double theta_init = data.input.theta;
        double psai_init = data.input.psai;

        double ball_mass = data.physics.ball_mass;
        double radius = data.physics.ball_diameter / 2;
        double density = data.physics.air_density;

        double epsilon = data.tuning.Epsilon;
        double Del_Time = data.physics.del_time;
        double Area = data.physics.Area;

        double Inertia = data.physics.InertiaMoment;
        double Stop_Speed = data.tuning.Stop_Speed;
        double gravity = data.physics.gravity;

        double CoR = data.tuning.restitution_coeff;
        double CoF = data.tuning.friction_coeff;
        double CoRL = data.tuning.roll_coeff;

        delt = 0.0;

        // The launch velocity comes from speed, elevation and azimuth. Velocity.Unit is kept
        // because the bounce branch needs the direction of travel.
        StoV(array_speed[idx], alpha_init, beta_init, ref array_Velocity[idx]);
        Normalize(array_Velocity[idx], ref vec.Velocity.Unit);

        // The spin magnitude is made non-negative; its direction comes only from theta and psai.
        // array_rpm holds rad/s and array_rpmpure holds rpm.
        array_rpmpure[idx] = Mathf.Abs((float)data.input.rpm);
        array_rpm[idx] = array_rpmpure[idx] * rpm2rad_s;

        OtoW(array_rpm[idx], theta_init, psai_init, ref array_Omega[idx]);
        // The ball starts with its centre at radius+epsilon, for example 0.0214+0.0001, so the
        // first flight step is not treated as ground contact.
        array_Locus[idx].m[0] = 0.0;
        array_Locus[idx].m[1] = 0.0;
        array_Locus[idx].m[2] = radius + epsilon;

        array_time[idx] = 0.0;

        GBT_VEC3 direction = new GBT_VEC3(0.0, 0.0, 0.0);
        Normalize(data.input.VecWindDir, ref direction);
        // the wind acts against the given direction
        GBT_VEC3 WindDir = new GBT_VEC3(-direction.m[0], -direction.m[1], -direction.m[2]);
        double loc_wind = data.input.WindHeightCoff * Mathf.Pow((float)(array_Locus[idx].m[2]), (float)(data.input.exponent)) * data.input.WindOnOff;

        GBT_VEC3 velocity = new GBT_VEC3(0.0, 0.0, 0.0);
        GBT_VEC3 unitRelativeVelocity = new GBT_VEC3(0.0, 0.0, 0.0);

        // Every run starts airborne, with the roll sub-state at no-slip.
        int bsType, rsType;
        bsType = (int)BS_TYPE.BS_FLY;
        rsType = (int)RS_TYPE.RS_NOSLIP;

        // These markers store idx+1 the first time each state runs, so 0 means that state has not
        // been reached.
        int fb_numarray, slip_numarray, roll_numarray;
        fb_numarray = 0;
        slip_numarray = 0;
        roll_numarray = 0;
        // Holds the inverse of the CD factor for the current step; flight multiplies CM by it.
        double my_modified_cd_rate = 1.00;

        // Breaking at i=999 keeps idx+1 within the arrays, because idx moves up exactly once per
        // completed iteration.
        for (int i = 0; i < Numarray; i++)
        {
            if (i > Numarray - 2)
                break;

            // Takes a snapshot of the current state; every branch reads these Old values and
            // writes Temp.
            for (int j = 0; j < 3; j++)
            {
                vec.Velocity.Old.m[j] = array_Velocity[idx].m[j];
                vec.Omega.Old.m[j] = array_Omega[idx].m[j];
                vec.Locus.Old.m[j] = array_Locus[idx].m[j];

                vec.Velocity.Delta.m[j] = 0.0;
                vec.Locus.Delta.m[j] = 0.0;
            }

            time = array_time[idx];
            // The spin magnitude is recomputed from the stored vector each step, because bounce
            // and roll replace the vector directly.
            array_rpm[idx] = VectorSize(array_Omega[idx]);
            array_rpmpure[idx] = array_rpm[idx] / rpm2rad_s;
            vec.Omega.sRPM_Old = array_rpmpure[idx];

            array_speed[idx] = VectorSize(array_Velocity[idx]);
            vec.Velocity.sOld = array_speed[idx];

            // wind speed at the current height
            if (data.input.WindHeightCoff == 0.0)
                loc_wind = 0.0;
            else if (vec.Locus.Old.m[2] < 0)
                loc_wind = 0.0;
            else
                loc_wind = data.input.WindHeightCoff * Mathf.Pow((float)(vec.Locus.Old.m[2]), (float)(1.0 / data.input.exponent)) * data.input.WindOnOff;

            // Ball velocity plus loc_wind along WindDir is the ball's velocity relative to air
            // moving along the input direction. For example, loc_wind 2.2 with an input direction
            // of (1,-1,0) adds (-1.556, 1.556, 0).
            SetVector(ref velocity,
                        vec.Velocity.Old.m[0] + loc_wind * WindDir.m[0],
                        vec.Velocity.Old.m[1] + loc_wind * WindDir.m[1],
                        vec.Velocity.Old.m[2] + loc_wind * WindDir.m[2]);
            Normalize(velocity, ref unitRelativeVelocity);
            double relativeVelocity = VectorSize(velocity);

            // Ends the run once the speed and the surface speed of the spin are both at most
            // Stop_Speed. For example, 50 rpm at r=0.0214 gives 0.112 m/s. The current state is
            // already stored, so it appears in the outputs.
            if (vec.Velocity.sOld <= Stop_Speed && Mathf.Abs((float)(vec.Omega.sRPM_Old * rpm2rad_s * radius)) <= Stop_Speed)
            {
                break;
            }

            // The spin direction is saved so that the flight spin-decay update can rebuild the
            // vector after changing its magnitude.
            Normalize(array_Omega[idx], ref vec.Omega.Unit);

            // lift direction
            Vector_product(vec.Omega.Unit, unitRelativeVelocity, ref axis.ULiftForce);
            // ULiftForce is perpendicular to both the spin and the relative velocity; spin about
            // +X with flight along +Y gives lift along +Z. UOmegaLift is velocity x lift, which is
            // +X in that case. Spin parallel to the velocity makes the cross product zero, and the
            // Normalize guard leaves it zero, so there is no lift.
            Normalize(ref axis.ULiftForce);
            Vector_product(unitRelativeVelocity, axis.ULiftForce, ref axis.UOmegaLift);
            Normalize(ref axis.UOmegaLift);

            // Only the spin component along UOmegaLift, the part perpendicular to the relative
            // velocity, feeds SP. It is turned into rpm because get_SP converts back to rad/s.
            array_BWind[idx] = Dot_product(axis.UOmegaLift, array_Omega[idx]);
            double array_rate = array_BWind[idx] / rpm2rad_s;
            double SP = get_SP(array_rate, 2 * radius, relativeVelocity);
            double CD = get_CD(SP);

            my_modified_cd_rate = 1.0;
            // The CD factor is looked up only for low SP at high relative speed; every other step
            // keeps CD and sets the CM multiplier to 1.
            if (iModify == 1 && SP < modi_SP && relativeVelocity > modi_VWind)
            {
                int loc_sp_size2 = loc_sp_size;

                // An empty table gives a factor of 0, and a one-point table uses its only Y value.
                if (loc_sp_size2 < 1)
                {
                    mod_cd_rate = 0.0;
                }
                else if (loc_sp_size2 < 2)
                {
                    mod_cd_rate = modi_Y[0];
                }
                else
                {
                    // SP outside the table's X range takes the nearest end value.
                    if (SP < modi_X[0])
                    {
                        mod_cd_rate = modi_Y[0];
                    }
                    else if (SP > modi_X[loc_sp_size2 - 1])
                    {
                        mod_cd_rate = modi_Y[loc_sp_size2 - 1];
                    }
                    else
                    {
                        // Scans for the first X whose sign of SP-X differs from that at X[0], then
                        // interpolates linearly between points Cc-1 and Cc. For example, SP 0.1003
                        // falls between 0.10 and 0.11, giving about 0.812+0.0003*0.008/0.01,
                        // roughly 0.8122.
                        int i_sign = GetSign(SP - modi_X[0]);
                        int i_sign2;
                        for (int Cc = 1; Cc < loc_sp_size2; Cc++)
                        {
                            i_sign2 = GetSign(SP - modi_X[Cc]);
                            if (i_sign != i_sign2)
                            {
                                mod_cd_rate = modi_Y[Cc - 1] + (SP - modi_X[Cc - 1]) * (modi_Y[Cc] - modi_Y[Cc - 1]) / (modi_X[Cc] - modi_X[Cc - 1]);
                                break;
                            }
                        }
                    }
                }
                // CD is scaled by the factor and the CM multiplier becomes its inverse; a factor
                // of 0.8122 makes the CM multiplier about 1.231.
                CD = CD * mod_cd_rate;
                my_modified_cd_rate = 1.0 / mod_cd_rate;
            }

            // Drag magnitude is 0.5*rho*A*v^2*CD. With no wind, v=67.05 and CD about 0.1897, it is
            // about 0.739 N, close to 16 m/s^2 of deceleration for the 0.046 kg ball.
            double F_drag = 0.5 * density * Area * relativeVelocity * relativeVelocity * CD;

            // The ground normal is set to inertial Z every step, so Get_Plane_Axis makes the plane
            // axes equal to the inertial axes.
            CopyVector(ref axis.NormalPlane, axis.UAInertial[2]);
            Get_Plane_Axis(ref axis, epsilon);

            // Projects the old velocity and spin onto the plane axes; component 2 is the normal
            // part.
            for (int j = 0; j < 3; j++)
            {
                vec.Velocity.OldPln.m[j] = Dot_product(vec.Velocity.Old, axis.UAPlane[j]);
                vec.Omega.OldPln.m[j] = Dot_product(vec.Omega.Old, axis.UAPlane[j]);
            }
            // The velocity that pure rolling at the current spin would give, (r*wy, -r*wx); when
            // it equals the in-plane velocity there is no slip. For example, wx=-100 rad/s gives
            // 2.14 m/s along +Y.
            vec.Velocity.RwOldPln.m[0] = radius * vec.Omega.OldPln.m[1];
            vec.Velocity.RwOldPln.m[1] = -radius * vec.Omega.OldPln.m[0];
            vec.Velocity.RwOldPln.m[2] = 0.0;

            // Records which branch ran: 10 flight, 20 bounce, 31 rolling without slip, 32
            // slipping. Only 10 is checked after the switch, to pick the spin update.
            int areaflag = 0;
            double factor_modify_Kl, factor_modify_Km, F_lift, F_wind;
            double incident_angle, speed_sq, power, v_rebound, energy, v_tangent, rebound_angle, omega_bounce;
            GBT_VEC3 wk1 = new GBT_VEC3(0.0, 0.0, 0.0);
            GBT_VEC3 wk2 = new GBT_VEC3(0.0, 0.0, 0.0);
            factor_modify_Km = 0.0;
            double speed_pln, speed_pln_new, speed_loss, spin_loss;
            int same_dir;
            double gap_size, normal_force, mu_mean, force_ratio, accel, ang_accel, A2, B2, C2, mu, lever;
            double offset = 0.0;
            double step_time = 0.0;
            double friction, friction_pln, time_rw, time_v, step_time_old, rw_product, v_rw_product, gap_product;

            switch (bsType)
            {
                case (int)(BS_TYPE.BS_FLY):
                    // A flight step uses the full time step unless touchdown shortens it below.
                    delt = Del_Time;
                    areaflag = 10;
                    // Lift uses CL(SP); CM is scaled by the inverse CD factor and is used only in
                    // the spin decay after the switch.
                    factor_modify_Kl = get_CL(SP);
                    factor_modify_Km = get_CM(SP) * my_modified_cd_rate;
                    F_lift = 0.5 * density * Area * relativeVelocity * relativeVelocity * factor_modify_Kl;

                    // Acceleration is drag against the relative velocity plus lift along
                    // ULiftForce, divided by mass, with gravity taken off Z.
                    array_Acceleration[idx].m[0] = 1.0 / ball_mass * (-unitRelativeVelocity.m[0] * F_drag + axis.ULiftForce.m[0] * F_lift);
                    array_Acceleration[idx].m[1] = 1.0 / ball_mass * (-unitRelativeVelocity.m[1] * F_drag + axis.ULiftForce.m[1] * F_lift);
                    array_Acceleration[idx].m[2] = 1.0 / ball_mass * (-unitRelativeVelocity.m[2] * F_drag + axis.ULiftForce.m[2] * F_lift) - gravity;

                    // A trial step with the full time step, used only to test whether the ball
                    // centre drops below one radius.
                    for (int j = 0; j < 3; j++)
                    {
                        vec.Velocity.Temp.m[j] = vec.Velocity.Old.m[j] + array_Acceleration[idx].m[j] * delt;
                        vec.Locus.Temp.m[j] = vec.Locus.Old.m[j] + vec.Velocity.Old.m[j] * delt + 0.5 * array_Acceleration[idx].m[j] * delt * delt;
                    }

                    // When bZeroBounce is false and the trial goes below one radius, the state
                    // stays BS_FLY and the full step below is kept.
                    if (vec.Locus.Temp.m[2] >= radius)
                    {
                        bsType = (int)BS_TYPE.BS_FLY;
                    }
                    else if (bZeroBounce)
                    {
                        // shorten the step to the moment of touchdown
                        bsType = (int)BS_TYPE.BS_BOUNCE;
                        delt = SolveEQ(0.5 * array_Acceleration[idx].m[2], vec.Velocity.Old.m[2], vec.Locus.Old.m[2] - radius);
                    }

                    // Recomputes with the final delt. When SolveEQ shortened it, the new centre
                    // height equals the radius, for example after 0.00955 s in the SolveEQ case.
                    for (int j = 0; j < 3; j++)
                    {
                        vec.Velocity.Temp.m[j] = vec.Velocity.Old.m[j] + array_Acceleration[idx].m[j] * delt;
                        vec.Locus.Temp.m[j] = vec.Locus.Old.m[j] + vec.Velocity.Old.m[j] * delt + 0.5 * array_Acceleration[idx].m[j] * delt * delt;
                    }
                    break;

                case (int)(BS_TYPE.BS_BOUNCE):
                    // The first bounce records idx+1, so the touchdown state index is recovered
                    // later as fb_numarray-1. A bounce advances time by 5% of the step but does
                    // not move the ball.
                    if (fb_numarray == 0)
                        fb_numarray = idx + 1;
                    delt = Del_Time * 0.05f;
                    areaflag = 20;
                    data.const_data.BounceCount = data.const_data.BounceCount + 1;

                    SetVector(ref wk1, -axis.NormalPlane.m[0], -axis.NormalPlane.m[1], -axis.NormalPlane.m[2]);
                    // The angle between straight down and the direction of travel, in radians: 0
                    // for a vertical hit and pi/2 for a grazing one.
                    incident_angle = Cosine_product(wk1, vec.Velocity.Unit);
                    speed_sq = vec.Velocity.sOld * vec.Velocity.sOld;
                    power = 4.0;
                    v_rebound = -vec.Velocity.OldPln.m[2] * CoR;
                    // The kept speed squared is speed^2*((1-CoF*(1+CoR))*(angle/(pi/2))^4+CoR^2),
                    // and v_rebound is CoR times the incoming normal speed. For example,
                    // v=(0,10,-10) gives an angle of pi/4 and an energy of
                    // 200*(0.76*0.0625+0.04)=17.5. It also gives v_rebound 2, v_tangent
                    // sqrt(13.5), about 3.67, and a rebound angle of about 61.4 degrees.
                    energy = speed_sq * ((1.0 - CoF * (1.0 + CoR)) * Mathf.Pow((float)(incident_angle / 0.5 / pi), (float)power) + CoR * CoR);
                    v_tangent = Mathf.Sqrt((float)(energy - v_rebound * v_rebound));
                    rebound_angle = Mathf.Atan((float)(v_tangent / v_rebound));
                    if (rebound_angle >= pi / 2.0)
                        rebound_angle = 89.9f * deg2rad;

                    // The normal change is -vz*(1+CoR), so vz plus the change equals -CoR*vz. For
                    // example, vz=-10 gives a change of 12 and a result of 2.
                    vec.Velocity.DelBouncePln.m[2] = -vec.Velocity.OldPln.m[2] * (1.0 + CoR);
                    for (int j = 0; j < 2; j++)
                    {
                        velocityPln2D.m[j] = vec.Velocity.OldPln.m[j];
                    }
                    speed_pln = Mathf.Sqrt((float)(velocityPln2D.m[0] * velocityPln2D.m[0] + velocityPln2D.m[1] * velocityPln2D.m[1]));
                    // The new in-plane speed is the rebound normal speed times tan(rebound angle),
                    // capped at the old speed times 1-CoF*(1+CoR). In the example, 2*1.834=3.67 is
                    // below 7.6, giving a speed loss of 6.33 and omega_bounce of 0.65*6.33/0.0214,
                    // about 192 rad/s, under the 1000 cap.
                    speed_pln_new = (vec.Velocity.DelBouncePln.m[2] + vec.Velocity.OldPln.m[2]) * Mathf.Tan((float)rebound_angle);
                    speed_pln_new = Mathf.Min((float)(speed_pln * (1.0 - CoF * (1.0 + CoR))), (float)speed_pln_new);
                    speed_loss = speed_pln - speed_pln_new;
                    omega_bounce = Mathf.Min((float)(0.65f * speed_loss / radius), 1000f);
                    // The in-plane velocity keeps its direction and takes the new speed. DrvRwPln
                    // is the rolling velocity of omega_bounce along that direction, about 4.11 m/s
                    // in the example.
                    Normalize2D(velocityPln2D, ref work2D);
                    for (int j = 0; j < 2; j++)
                    {
                        vec.Velocity.DelBouncePln.m[j] = speed_pln_new * work2D.m[j] - vec.Velocity.OldPln.m[j];
                        vec.Velocity.DrvRwPln.m[j] = radius * omega_bounce * work2D.m[j];
                    }

                    // Removes CoF*(1+CoR) of every spin component, which is 24% with the default
                    // coefficients.
                    spin_loss = CoF * (1.0 + CoR);
                    for (int j = 0; j < 3; j++)
                    {
                        vec.Omega.DelPureBouncePln.m[j] = -spin_loss * vec.Omega.OldPln.m[j];
                    }
                    // These lines map the removed spin to a velocity change. The result equals
                    // spin_loss times RwOldPln.
                    vec.Velocity.DrvPln.m[0] = -radius * vec.Omega.DelPureBouncePln.m[1];
                    vec.Velocity.DrvPln.m[1] = radius * vec.Omega.DelPureBouncePln.m[0];

                    // The slip velocity: the ball's in-plane velocity minus the velocity that
                    // rolling at the current spin would give.
                    for (int j = 0; j < 2; j++)
                    {
                        vec.Velocity.GapPln.m[j] = vec.Velocity.OldPln.m[j] - vec.Velocity.RwOldPln.m[j];
                    }

                    // The velocity is corrected only on an axis where ball velocity and rolling
                    // velocity share a sign. The correction subtracts min(|v|/20, |gap|/5) in the
                    // direction of the gap. When the gap is zero the minimum is zero, so nothing
                    // is subtracted.
                    for (int j = 0; j < 2; j++)
                    {
                        if (vec.Velocity.OldPln.m[j] * vec.Velocity.RwOldPln.m[j] > 0)
                            same_dir = 1;
                        else
                            same_dir = 0;

                        if (vec.Velocity.GapPln.m[j] != 0.0)
                        {
                            vec.Velocity.NewPln.m[j] = vec.Velocity.OldPln.m[j] + vec.Velocity.DrvPln.m[j] + vec.Velocity.DelBouncePln.m[j]
                                - Mathf.Min(Mathf.Abs((float)(vec.Velocity.OldPln.m[j] / 20.0)), Mathf.Abs((float)(vec.Velocity.GapPln.m[j] / 5.0)))
                                * Mathf.Abs((float)vec.Velocity.GapPln.m[j]) / vec.Velocity.GapPln.m[j] * same_dir;
                        }
                        else
                        {
                            vec.Velocity.NewPln.m[j] = vec.Velocity.OldPln.m[j] + vec.Velocity.DrvPln.m[j] + vec.Velocity.DelBouncePln.m[j]
                                - Mathf.Min(Mathf.Abs((float)(vec.Velocity.OldPln.m[j] / 20.0)), Mathf.Abs((float)(vec.Velocity.GapPln.m[j] / 5.0))) * same_dir;
                        }
                    }

                    // Inverts the rolling mapping, w = (-rw_y/r, rw_x/r), so omega_bounce is added
                    // as spin that would roll the ball along its new direction.
                    work2D.m[0] = -vec.Velocity.DrvRwPln.m[1] / radius;
                    work2D.m[1] = vec.Velocity.DrvRwPln.m[0] / radius;
                    for (int j = 0; j < 2; j++)
                    {
                        vec.Omega.NewPln.m[j] = vec.Omega.OldPln.m[j] + work2D.m[j] + vec.Omega.DelPureBouncePln.m[j];
                    }
                    // Spin about the ground normal keeps the fraction CoR.
                    vec.Omega.NewPln.m[2] = vec.Omega.OldPln.m[2] * CoR;

                    gap_size = VectorSize(vec.Velocity.GapPln);
                    // The normal rebound is CoR times the incoming normal speed plus
                    // 0.5*CoR*CoF*|slip|. For example, vz=-10 with a slip of 10 gives 2+0.2=2.2.
                    vec.Velocity.NewPln.m[2] = -vec.Velocity.OldPln.m[2] * CoR + 0.5 * CoR * CoF * gap_size;
                    // A normal rebound faster than 0.1 m/s sends the ball back to flight;
                    // otherwise the ball switches to BS_ROLL and the normal velocity is dropped.
                    if (Mathf.Abs((float)vec.Velocity.NewPln.m[2]) > 0.1f)
                    {
                        bsType = (int)BS_TYPE.BS_FLY;
                    }
                    else
                    {
                        vec.Velocity.NewPln.m[2] = 0.0;
                        bsType = (int)BS_TYPE.BS_ROLL;
                    }

                    for (int j = 0; j < 3; j++)
                    {
                        // Maps each plane component back to its inertial axis. With the plane axes
                        // equal to the inertial axes, each dot product is 1 and the values pass
                        // through unchanged.
                        vec.Velocity.Temp.m[j] = vec.Velocity.NewPln.m[j] * Dot_product(axis.UAInertial[j], axis.UAPlane[j]);
                        vec.Omega.Temp.m[j] = vec.Omega.NewPln.m[j] * Dot_product(axis.UAInertial[j], axis.UAPlane[j]);
                    }
                    for (int j = 0; j < 3; j++)
                    {
                        // The position does not change during a bounce; only velocity, spin and
                        // time change.
                        vec.Locus.Temp.m[j] = vec.Locus.Old.m[j];
                    }
                    break;

                case (int)(BS_TYPE.BS_ROLL):
                    // Roll starts from the full step. No-slip can shorten it to the moment an axis
                    // velocity reaches zero, and slip to the moment ball and rolling speeds meet.
                    delt = Del_Time;
                    F_wind = 0.0;
                    // Drag on the ground is multiplied by 16, 8 or 4 when the stored speed is
                    // above 15, 10 or 5.
                    if (Mathf.Abs((float)array_speed[idx]) > 15f)
                        F_drag = 16.0 * F_drag;
                    else if (Mathf.Abs((float)array_speed[idx]) > 10f)
                        F_drag = 8.0 * F_drag;
                    else if (Mathf.Abs((float)array_speed[idx]) > 5f)
                        F_drag = 4.0 * F_drag;

                    for (int j = 0; j < 3; j++)
                    {
                        // The body force is gravity, drag against the current velocity and a wind
                        // force. F_wind is 0 here, so WindPln stays zero. On level ground the
                        // normal part of gravity is -0.046*9.8, about -0.4508 N.
                        SetVector(ref wk1, -ball_mass * gravity * axis.UAInertial[2].m[0], -ball_mass * gravity * axis.UAInertial[2].m[1], -ball_mass * gravity * axis.UAInertial[2].m[2]);
                        vec.Force.GravityPln.m[j] = Dot_product(axis.UAPlane[j], wk1);
                        Normalize(vec.Velocity.Old, ref wk1);
                        SetVector(ref wk2, -F_drag * wk1.m[0], -F_drag * wk1.m[1], -F_drag * wk1.m[2]);
                        vec.Force.DragPln.m[j] = Dot_product(axis.UAPlane[j], wk2);
                        SetVector(ref wk1, F_wind * data.input.VecWindDir.m[0], F_wind * data.input.VecWindDir.m[1], F_wind * data.input.VecWindDir.m[2]);
                        vec.Force.WindPln.m[j] = Dot_product(axis.UAPlane[j], wk1);
                        vec.Force.BodyPln.m[j] = vec.Force.GravityPln.m[j] + vec.Force.DragPln.m[j] + vec.Force.WindPln.m[j];
                    }

                    for (int j = 0; j < 2; j++)
                    {
                        // The friction direction is the rolling velocity minus the ball velocity;
                        // in a slip it is normalized to a unit in-plane direction.
                        vec.Force.FfrictionPln.m[j] = vec.Velocity.RwOldPln.m[j] - vec.Velocity.OldPln.m[j];
                    }
                    vec.Force.FfrictionPln.m[2] = 0.0;

                    // force_ratio is the larger in-plane body force divided by the normal load,
                    // compared with the mean of sliding and rolling friction, 0.135 by default.
                    // For example, 0.05 N of drag against 0.4508 N gives 0.111, which allows
                    // no-slip.
                    normal_force = -vec.Force.BodyPln.m[2];
                    mu_mean = (CoF + CoRL) / 2.0;
                    force_ratio = Mathf.Max(Mathf.Abs((float)vec.Force.BodyPln.m[0]), Mathf.Abs((float)vec.Force.BodyPln.m[1])) / normal_force;

                    // No-slip requires both slip components within epsilon and a force ratio below
                    // mu_mean; failing either one switches to slip.
                    if (Mathf.Abs((float)vec.Force.FfrictionPln.m[0]) <= epsilon && Mathf.Abs((float)vec.Force.FfrictionPln.m[1]) <= epsilon && mu_mean > force_ratio)
                    {
                        rsType = (int)RS_TYPE.RS_NOSLIP;
                    }
                    else
                    {
                        rsType = (int)RS_TYPE.RS_SLIP;
                        Normalize(vec.Force.FfrictionPln, ref vec.Force.FfrictionPln);
                    }

                    switch (rsType)
                    {
                        case (int)(RS_TYPE.RS_NOSLIP):
                            if (roll_numarray == 0)
                                roll_numarray = idx + 1;
                            areaflag = 31;

                            // mu is the positive root of a quadratic built from CoRL. For CoRL
                            // 0.07 that is A2 about 5127, B2 about -285.7 and C2=-19, giving mu
                            // about 0.0948 and a lever of r*sqrt(1-mu^2), about 0.02130.
                            A2 = 25.0 / (CoRL * CoRL) + 25.0;
                            B2 = -20.0 / CoRL;
                            C2 = -19.0;
                            mu = SolveEQ(A2, B2, C2);
                            lever = radius * Mathf.Sqrt((float)(1.0 - mu * mu));

                            SetVector(ref unitVelocityPln, 0.0, 0.0, 0.0);
                            Normalize(vec.Velocity.OldPln, ref unitVelocityPln);
                            // Each axis gets an offset of r*mu against its velocity sign, scaled
                            // by that axis's share of the direction of travel. SlipPln is
                            // (I*F+m*r*offset*N)/(m*r*lever+I). For example, drag -0.05 N along +Y
                            // gives SlipPln about 0.0163 N and an acceleration of about -1.44
                            // m/s^2.
                            for (int j = 0; j < 2; j++)
                            {
                                stopTime.m[j] = delt;
                                if (vec.Velocity.OldPln.m[j] > 0)
                                    offset = radius * mu;
                                else if (Mathf.Abs((float)vec.Velocity.OldPln.m[j]) < epsilon)
                                    offset = 0.0;
                                else if (vec.Velocity.OldPln.m[j] < 0)
                                    offset = -radius * mu;

                                offset *= Mathf.Abs((float)unitVelocityPln.m[j]);
                                vec.Force.SlipPln.m[j] = (Inertia * vec.Force.BodyPln.m[j] + ball_mass * radius * offset * normal_force) / (ball_mass * radius * lever + Inertia);
                                accel = (vec.Force.BodyPln.m[j] - vec.Force.SlipPln.m[j]) / ball_mass;
                                ang_accel = accel / radius;
                                // The velocity and the rolling velocity get the same acceleration,
                                // so the gap between them stays as it was and the ball keeps
                                // rolling without slip.
                                vec.Velocity.NewPln.m[j] = vec.Velocity.OldPln.m[j] + accel * delt;
                                vec.Velocity.RwNewPln.m[j] = radius * (vec.Velocity.RwOldPln.m[j] / radius + ang_accel * delt);
                                // If an axis velocity changes sign within the step, its stop time
                                // is the time to reach zero. At -1.44 m/s^2 that only happens
                                // below about 0.0144 m/s with a step of 0.01.
                                if (vec.Velocity.NewPln.m[j] * vec.Velocity.OldPln.m[j] < 0)
                                    stopTime.m[j] = -vec.Velocity.OldPln.m[j] / accel;
                            }

                            // The shorter of the two axis stop times becomes the step, and both
                            // axes are recomputed over it so the ball stops where that axis
                            // reaches zero.
                            delt = Mathf.Min((float)stopTime.m[0], (float)stopTime.m[1]);
                            for (int j = 0; j < 2; j++)
                            {
                                accel = (vec.Force.BodyPln.m[j] - vec.Force.SlipPln.m[j]) / ball_mass;
                                ang_accel = accel / radius;
                                vec.Velocity.NewPln.m[j] = vec.Velocity.OldPln.m[j] + accel * delt;
                                vec.Velocity.RwNewPln.m[j] = radius * (vec.Velocity.RwOldPln.m[j] / radius + ang_accel * delt);
                            }
                            // Spin is derived back from the rolling velocity through the inverse
                            // mapping.
                            vec.Omega.NewPln.m[0] = -vec.Velocity.RwNewPln.m[1] / radius;
                            vec.Omega.NewPln.m[1] = vec.Velocity.RwNewPln.m[0] / radius;
                            step_time = delt;
                            break;

                        case (int)(RS_TYPE.RS_SLIP):
                            if (slip_numarray == 0)
                                slip_numarray = idx + 1;
                            areaflag = 32;

                            // Sliding friction is CoF times the normal load, 0.2*0.4508, about
                            // 0.090 N, along the normalized direction from the ball velocity
                            // toward the rolling velocity.
                            mu = CoF;
                            normal_force = -vec.Force.BodyPln.m[2];
                            friction = mu * normal_force;
                            step_time = delt;
                            for (int j = 0; j < 2; j++)
                            {
                                friction_pln = friction * vec.Force.FfrictionPln.m[j];
                                time_rw = step_time;
                                time_v = step_time;

                                if (Mathf.Abs((float)friction_pln) < epsilon)
                                {
                                    vec.Velocity.RwNewPln.m[j] = vec.Velocity.RwOldPln.m[j];
                                }
                                else
                                {
                                    // Friction changes the rolling velocity by -f*r^2/I*dt. Here
                                    // r^2/I is 2.5/m, about 54.35, so 0.090 N over 0.01 s takes
                                    // about 0.049 m/s off.
                                    vec.Velocity.RwNewPln.m[j] = radius * (vec.Velocity.RwOldPln.m[j] / radius - friction_pln * radius / Inertia * delt);
                                    rw_product = vec.Velocity.RwNewPln.m[j] * vec.Velocity.RwOldPln.m[j];
                                    // If the rolling velocity crosses zero within the step,
                                    // time_rw is the time to reach zero and the rolling velocity
                                    // is recomputed over it, which lands exactly on zero.
                                    if (Mathf.Abs((float)rw_product) > epsilon && rw_product < 0)
                                    {
                                        time_rw = vec.Velocity.RwOldPln.m[j] / radius / (friction_pln * radius / Inertia);
                                        vec.Velocity.RwNewPln.m[j] = radius * (vec.Velocity.RwOldPln.m[j] / radius - friction_pln * radius / Inertia * time_rw);
                                    }
                                }

                                // The velocity changes by (friction+body force)/m. A sign change
                                // is clipped the same way, at time_v when the velocity reaches
                                // zero.
                                if (Mathf.Abs((float)(friction_pln + vec.Force.BodyPln.m[j])) < epsilon)
                                {
                                    vec.Velocity.NewPln.m[j] = vec.Velocity.OldPln.m[j];
                                }
                                else
                                {
                                    vec.Velocity.NewPln.m[j] = vec.Velocity.OldPln.m[j] + (friction_pln + vec.Force.BodyPln.m[j]) / ball_mass * delt;
                                    if (vec.Velocity.NewPln.m[j] * vec.Velocity.OldPln.m[j] < 0)
                                    {
                                        time_v = -vec.Velocity.OldPln.m[j] / ((friction_pln + vec.Force.BodyPln.m[j]) / ball_mass);
                                        vec.Velocity.NewPln.m[j] = vec.Velocity.OldPln.m[j] + (friction_pln + vec.Force.BodyPln.m[j]) / ball_mass * time_v;
                                    }
                                }

                                // This axis's step is the earlier of the two zero-crossing times.
                                // The value carries into the next axis's iteration as its starting
                                // time_rw and time_v.
                                step_time = Mathf.Min((float)time_rw, (float)time_v);
                                step_time_old = step_time;

                                v_rw_product = vec.Velocity.OldPln.m[j] * vec.Velocity.RwOldPln.m[j];
                                if (v_rw_product > 0)
                                {
                                    gap_product = (vec.Velocity.OldPln.m[j] - vec.Velocity.RwOldPln.m[j]) * (vec.Velocity.NewPln.m[j] - vec.Velocity.RwNewPln.m[j]);
                                    if (gap_product < 0)
                                    {
                                        // ball and surface speed meet within the step
                                        double v_old = vec.Velocity.OldPln.m[j];
                                        double v_new = vec.Velocity.NewPln.m[j];
                                        double rw_old = vec.Velocity.RwOldPln.m[j];
                                        double rw_new = vec.Velocity.RwNewPln.m[j];
                                        // The gap between ball and rolling speed is taken as
                                        // linear in time, so the meeting point is the fraction
                                        // (rw_old-v_old)/denom of the step. For example, v going
                                        // from 1 to 0.99 while rw goes from 0.9 to 1.0 gives a
                                        // fraction of -0.1/-0.11, about 0.909. A near-zero denom
                                        // keeps the full step.
                                        double denom = v_new - v_old - rw_new + rw_old;
                                        double numer = rw_old - v_old;
                                        if (Mathf.Abs((float)denom) < epsilon)
                                            step_time = step_time_old;
                                        else
                                            step_time = numer / denom * step_time_old;

                                        vec.Velocity.RwNewPln.m[j] = radius * (vec.Velocity.RwOldPln.m[j] / radius - friction_pln * radius / Inertia * step_time);
                                        vec.Velocity.NewPln.m[j] = vec.Velocity.OldPln.m[j] + (friction_pln + vec.Force.BodyPln.m[j]) / ball_mass * step_time;
                                    }
                                }
                            }
                            // Spin is derived from the new rolling velocity. Normal velocity and
                            // normal spin are zeroed, so slipping keeps the ball on the plane.
                            vec.Omega.NewPln.m[0] = -vec.Velocity.RwNewPln.m[1] / radius;
                            vec.Omega.NewPln.m[1] = vec.Velocity.RwNewPln.m[0] / radius;
                            vec.Velocity.NewPln.m[2] = 0.0;
                            vec.Omega.NewPln.m[2] = 0.0;
                            break;
                    }

                    // The time actually advanced is the possibly shortened step from the chosen
                    // sub-state.
                    delt = step_time;
                    for (int j = 0; j < 3; j++)
                    {
                        vec.Velocity.Temp.m[j] = vec.Velocity.NewPln.m[j] * Dot_product(axis.UAInertial[j], axis.UAPlane[j]);
                        vec.Omega.Temp.m[j] = vec.Omega.NewPln.m[j] * Dot_product(axis.UAInertial[j], axis.UAPlane[j]);
                    }
                    for (int j = 0; j < 3; j++)
                    {
                        // Acceleration is back-computed from the velocity change, so the position
                        // update equals the old position plus the average of old and new velocity
                        // times delt.
                        array_Acceleration[idx].m[j] = (vec.Velocity.Temp.m[j] - vec.Velocity.Old.m[j]) / delt;
                        vec.Locus.Temp.m[j] = vec.Locus.Old.m[j] + vec.Velocity.Old.m[j] * delt + 0.5 * array_Acceleration[idx].m[j] * delt * delt;
                    }
                    break;
            }

            // Stores the new state in the next slot; its time is the previous time plus this
            // step's delt.
            idx++;
            array_time[idx] = time + delt;
            for (int j = 0; j < 3; j++)
            {
                array_Velocity[idx].m[j] = vec.Velocity.Temp.m[j];
                array_Locus[idx].m[j] = vec.Locus.Temp.m[j];
            }
            // Refreshed so the next bounce measures its incident angle against the latest
            // direction of travel.
            Normalize(array_Velocity[idx], ref vec.Velocity.Unit);

            // In flight, the rpm drops by the aerodynamic torque 0.5*rho*A*v^2*CM*2r divided by I,
            // times delt, converted to rpm by 60/(2*pi). With v=67.05 and delt 0.01 that is about
            // 4.15 rpm per step. The spin axis is kept from Omega.Unit.
            if (areaflag == 10)
            {
                // spin decay during flight
                array_rpmpure[idx] = vec.Omega.sRPM_Old - 60.0 * density * Area * 2.0 * radius * vec.Velocity.sOld * vec.Velocity.sOld * factor_modify_Km * delt / (4.0 * pi * Inertia);
                array_rpm[idx] = array_rpmpure[idx] * rpm2rad_s;
                for (int j = 0; j < 3; j++)
                {
                    array_Omega[idx].m[j] = array_rpm[idx] * vec.Omega.Unit.m[j];
                }
            }
            else
            {
                // Bounce and roll have already built the full spin vector, so it is copied as is.
                for (int j = 0; j < 3; j++)
                {
                    array_Omega[idx].m[j] = vec.Omega.Temp.m[j];
                }
            }
        }

        // Writes every stored state from 0 through idx, including the state at which the stop test
        // ended the loop.
        for (int j = 0; j < idx + 1; j++)
        {
            X.Add(array_Locus[j].m[0]);
            Y.Add(array_Locus[j].m[1]);
            Z.Add(array_Locus[j].m[2]);
            tout.Add(array_time[j]);
            vVx.Add(array_Velocity[j].m[0]);
            vVy.Add(array_Velocity[j].m[1]);
            vVz.Add(array_Velocity[j].m[2]);
            vWx.Add(array_Omega[j].m[0]);
            vWy.Add(array_Omega[j].m[1]);
            vWz.Add(array_Omega[j].m[2]);
        }

        // fb_numarray-1 is the touchdown state's index. When no bounce happened it is -1, which is
        // clamped to 0, so the first-bounce outputs then hold the launch state.
        iFBIdx = (int)Mathf.Min(Mathf.Max((float)(fb_numarray - 1), 0f), 4999f);
        Xfb = array_Locus[iFBIdx].m[0];
        Yfb = array_Locus[iFBIdx].m[1];
        Zfb = array_Locus[iFBIdx].m[2];
        Vx_fb = array_Velocity[iFBIdx].m[0];
        Vy_fb = array_Velocity[iFBIdx].m[1];
        Vz_fb = array_Velocity[iFBIdx].m[2];
        Wx_fb = array_Omega[iFBIdx].m[0];
        Wy_fb = array_Omega[iFBIdx].m[1];
        Wz_fb = array_Omega[iFBIdx].m[2];
        // The reported index is not clamped, so a caller sees -1 when the ball never bounced.
        iFBIdx = fb_numarray - 1;
    }

    //============================================================================
    // Function : GetSign
    // Description : Sign of value (1, 0, -1).
    //============================================================================
    public int GetSign(double a)
    {
        // Three-way sign used by the CD-factor table search; an exact 0 counts as a sign change
        // there, which picks up a table point hit exactly.
        if (a > 0)
            return 1;
        else if (a == 0)
            return 0;
        else
            return -1;
    }
}
