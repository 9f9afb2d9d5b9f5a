/*
 * Holds one profile step as plain data: its kind, a start point and an arc center, set either
 * field by field or all at once through the three-argument constructor.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Drawing2D;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;




namespace BeldeNia
{
    public class ncProfile
    {
        //profile types 
        public enum ProfileType { MoveTo, LineTo, ArcCounterClockwiseTo, ArcClockwiseTo };
        public ProfileType Type;
        //start point
        public ncCoord2d Start;
        //arc center
        public ncCoord2d Center;

        /// <summary>
        /// Leaves Type at its default value, MoveTo, the first enum member.
        /// </summary>
        public ncProfile() { }

        /// <summary>
        /// Stores the arguments unchecked, so Center is assigned for every step type.
        /// </summary>
        public ncProfile(ProfileType type, ncCoord2d p, ncCoord2d c)
        {
            Type = type;
            Start = p;
            Center = c;
        }
    }

}
