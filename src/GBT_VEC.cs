/// <summary>
/// Bundles four nested holder objects, Velocity, Omega, Locus and Force, each a set of public
/// GBT_VEC3 fields, some with double scalars. Callers read and write these fields directly. Each
/// holder's constructor allocates its vectors with the parameterless GBT_VEC3 constructor.
/// </summary>
public class GBT_VEC
{
    public Velocity_st Velocity;
    public Omega_st Omega;
    public Locus_st Locus;
    public Force_st Force;

    /// <summary>
    /// Creating all four holders here means that, right after construction, code reaching Velocity,
    /// Omega, Locus or Force through a new GBT_VEC never finds null at that level.
    /// </summary>
    public GBT_VEC()
    {
        Velocity = new Velocity_st();
        Omega = new Omega_st();
        Locus = new Locus_st();
        Force = new Force_st();
    }

    /// <summary>
    /// Holds twelve GBT_VEC3 fields and the scalar sOld, and its constructor allocates every
    /// vector.
    /// </summary>
    public class Velocity_st
    {
        public GBT_VEC3 Unit;
        public GBT_VEC3 Old;

        public GBT_VEC3 Delta;

        public GBT_VEC3 Temp;
        public GBT_VEC3 NewPln;
        public GBT_VEC3 OldPln;

        public GBT_VEC3 RwNewPln;
        public GBT_VEC3 RwOldPln;

        public GBT_VEC3 DelBouncePln;

        public GBT_VEC3 GapPln;
        public GBT_VEC3 DrvPln;
        public GBT_VEC3 DrvRwPln;

        /// <summary>
        /// This field is not assigned in the constructor, so as a double field it starts at 0.
        /// </summary>
        public double sOld ;

        public Velocity_st()
        {
            Unit = new GBT_VEC3();
            Old = new GBT_VEC3();
            Delta = new GBT_VEC3();
            Temp = new GBT_VEC3();
            NewPln = new GBT_VEC3();
            OldPln = new GBT_VEC3();
            RwNewPln = new GBT_VEC3();
            RwOldPln = new GBT_VEC3();
            DelBouncePln = new GBT_VEC3();
            GapPln = new GBT_VEC3();
            DrvPln = new GBT_VEC3();
            DrvRwPln = new GBT_VEC3();
        }

    }

    public class Omega_st
    {
        public GBT_VEC3 Unit;
        public GBT_VEC3 Temp;
        public GBT_VEC3 NewPln;
        public GBT_VEC3 OldPln;
        public GBT_VEC3 Old;
        public GBT_VEC3 DelPureBouncePln;

        public double sRPM_Old;         // RPM
        public double sRPMpure;

        /// <summary>
        /// This constructor allocates all six vectors and sets both scalars.
        /// </summary>
        public Omega_st()
        {
            Unit = new GBT_VEC3();
            Temp = new GBT_VEC3();
            NewPln = new GBT_VEC3();
            OldPln = new GBT_VEC3();
            Old = new GBT_VEC3();
            DelPureBouncePln = new GBT_VEC3();

            // These explicit zeroes match the default a double field already has, so both start at
            // 0 either way.
            sRPM_Old = 0 ;
            sRPMpure = 0 ;
        }

    }

    /// <summary>
    /// Holds three GBT_VEC3 fields, all allocated in its constructor.
    /// </summary>
    public class Locus_st
    {
        public GBT_VEC3 Old;
        public GBT_VEC3 Temp;
        public GBT_VEC3 Delta;

        public Locus_st()
        {
            Old = new GBT_VEC3();
            Temp = new GBT_VEC3();
            Delta = new GBT_VEC3();
        }
    }

    /// <summary>
    /// Holds six GBT_VEC3 fields, all allocated in its constructor. It has no scalar fields.
    /// </summary>
    public class Force_st
    {
        public GBT_VEC3 GravityPln;
        public GBT_VEC3 WindPln;

        public GBT_VEC3 SlipPln;
        public GBT_VEC3 DragPln;

        public GBT_VEC3 BodyPln;
        public GBT_VEC3 FfrictionPln;

        public Force_st()
        {
            GravityPln = new GBT_VEC3();
            WindPln = new GBT_VEC3();
            SlipPln = new GBT_VEC3();
            DragPln = new GBT_VEC3();
            BodyPln = new GBT_VEC3();
            FfrictionPln = new GBT_VEC3();
        }
    }

}
