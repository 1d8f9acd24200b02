/*
 * Plain data holders with no logic. GBT_VEC2 and GBT_VEC3 keep their components in a double array.
 * GBT_DATA groups three nested class sections and one struct section of numeric fields. Nothing
 * here checks or derives values, so the code that fills the fields sets their meaning and ranges.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Index 0 holds x and 1 holds y; either constructor leaves an array of length two.
/// </summary>
public class GBT_VEC2 {

    // vector x, y
    public double[] m;

    public GBT_VEC2()
    {
        this.m = new double[2];
        this.m[0] = 0.0;
        this.m[1] = 0.0;

    }

    public GBT_VEC2(double x, double y) {
        this.m = new double[2];
        this.m[0] = x;
        this.m[1] = y;
    }

    /// <summary>
    /// Writes into the existing array, so anything holding a reference to m sees the new values.
    /// </summary>
    public void SetValue(double x, double y)
    {
        this.m[0] = x;
        this.m[1] = y;
    }
}

/// <summary>
/// Same layout as GBT_VEC2, with z at index 2.
/// </summary>
public class GBT_VEC3  
{

    // vector x, y, z
    public double[] m;

    public GBT_VEC3()
    {
        this.m = new double[3];
        this.m[0] = 0.0;
        this.m[1] = 0.0;
        this.m[2] = 0.0;
    }

    public GBT_VEC3(double x, double y, double z)
    {
        this.m = new double[3];
        this.m[0] = x;
        this.m[1] = y;
        this.m[2] = z;
    }

    public void SetValue(double x, double y, double z)
    {
        this.m[0] = x;
        this.m[1] = y;
        this.m[2] = z;
    }


   
}

public class GBT_DATA {

    public class physics_st
    {
        public double ball_mass;
        public double ball_diameter;
        public double gravity;
        public double del_time;
        public double air_density;
        public double air_Mu;
        public double air_Nu;
        public double Area;
        public double InertiaMoment;
    }
    /// <summary>
    /// Created along with GBT_DATA, so physics, tuning and input are not null on a new instance.
    /// </summary>
    public physics_st physics = new physics_st();

    public class tuning_st
    {
        public double restitution_coeff;
        public double friction_coeff;
        public double roll_coeff;
        public double Stop_Speed;
        public double Epsilon;

        public List<double> modi_X;
        public List<double> modi_Y;

        /// <summary>
        /// Both lists start empty; nothing here keeps modi_X and modi_Y the same length.
        /// </summary>
        public tuning_st()
        {
            modi_X = new List<double>();
            modi_Y = new List<double>();
        }
    }

    public tuning_st tuning = new tuning_st();

    public class input_st
    {
        public double velocity;
        public double rpm;
        public double alpha;
        public double beta;
        public double theta;
        public double psai;
        public double delt;
        public int WindOnOff;
        public double WindVel;
        public double exponent;
        public double measure_Height;
        public double WindHeightCoff;

        public GBT_VEC3 VecWindDir;

        /// <summary>
        /// The wind direction starts as a zero vector rather than null.
        /// </summary>
        public input_st()
        {
            VecWindDir = new GBT_VEC3(0, 0, 0);
        }
    }
    public input_st input = new input_st();

    public struct const_data_st
    {
        public int Numarray;
        public double deg2rad;
        public double rpm2rad_s;
        public double BounceCount;
    }

    /// <summary>
    /// A struct field, so it exists without construction and all its members start at zero.
    /// </summary>
    public const_data_st const_data;

    public GBT_DATA()
    {
    }
}
