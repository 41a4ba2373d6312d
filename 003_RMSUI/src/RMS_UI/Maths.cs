using System;

namespace RMS_UI
{
    class Maths
    {

        public struct RollPitchYaw
        {
            public double Roll;
            public double Pitch;
            public double Yaw;
        };


        /// <summary>
        /// Returns the angle from a to b, negated when bx is negative, so the sign comes only from
        /// b's x component, not from a cross product.
        /// </summary>
        public static double get_angle_between_two_vectors_Z_Y(double ax , double ay , double bx ,double by,bool return_Degrees)
        {
            double dotProduct = (ax * bx + ay * by);//i calculate the dot product

            double size1 = Math.Sqrt(Math.Pow(ax, 2) + Math.Pow(ay, 2));//i calculate the magnitude of the vectors;
            
            double size2 = Math.Sqrt(Math.Pow(bx, 2) + Math.Pow(by, 2));

            // A zero-length vector divides by zero and yields NaN; rounding can also push the
            // ratio just past 1 and give NaN.
            double angle = Math.Acos(dotProduct / (size1 * size2));//i use the dot product formula to derive the cos of the angle and calculate the angle

            if (bx < 0)
            {
                angle *= -1;
            }

                if (return_Degrees==true)
                {
                // 180 / pi, so pi/2 radians becomes 90 degrees.
                angle *= 57.29577951308232; // Convert to degrees
            }



            return angle;
        }


        public static double get_angle_between_two_vectors_X_Y(double ax, double ay, double bx, double by, bool return_Degrees)
        {
            double dotProduct = (ax * bx + ay * by);//i calculate the dot product

            double size1 = Math.Sqrt(Math.Pow(ax, 2) + Math.Pow(ay, 2));//i calculate the magnitude of the vectors;

            double size2 = Math.Sqrt(Math.Pow(bx, 2) + Math.Pow(by, 2));

            double angle = Math.Acos(dotProduct / (size1 * size2));//i use the dot product formula to derive the cos of the angle and calculate the angle

            if (bx < 0)
            {
                angle *= -1;
            }

            if (return_Degrees == true)
            {
                angle *= 57.29577951308232; // Convert to degrees
            }



            return angle;
        }


        public static RollPitchYaw get_Roll_Picth_Yaw (double Accel_X, double Accel_Y, double Accel_Z)
        {
            RollPitchYaw rollPitchYaw = new RollPitchYaw();

            // Roll is in [-90, +90] when Accel_Y >= 0 and is mirrored to [90, 270] otherwise; for
            // example X=1, Y=-1, Z=0 gives -pi/4 + pi = 3pi/4.
            if(Accel_Y >= 0.0)
            {
                rollPitchYaw.Roll = Math.Atan(Accel_X / Math.Sqrt(Math.Pow(Accel_Z, 2) + Math.Pow(Accel_Y, 2)));
            }
            else
            {
                rollPitchYaw.Roll = -Math.Atan(Accel_X / Math.Sqrt(Math.Pow(Accel_Z, 2) + Math.Pow(Accel_Y, 2))) + Math.PI;//For values of Y < 0 the roll range is extended to [-180 ; +180] in stead of  [-90 ; +90]
            }

            rollPitchYaw.Yaw = Math.Atan(Accel_Z / Math.Sqrt(Math.Pow(Accel_X, 2) + Math.Pow(Accel_Y, 2)));

            // Pitch stays in (-90, +90); with Accel_Y of zero the division gives infinity and Atan
            // returns pi/2.
            rollPitchYaw.Pitch = Math.Atan(Math.Sqrt(Math.Pow(Accel_X, 2) + Math.Pow(Accel_Z, 2)) / Accel_Y);


            return rollPitchYaw;

        }




    }
}
