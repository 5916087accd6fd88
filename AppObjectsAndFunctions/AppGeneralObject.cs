/*
 * Holds five untyped slots that callers fill with any objects and read back. Nothing links the
 * slots, and each starts out null.
 */
using System;

namespace AppObjectsAndFunctions
{
    public class AppGeneralObject
    {
        private Object property1;
        private Object property2;
        private Object property3;
        private Object property4;
        private Object property5;

        /// <summary>
        /// The fields are already null by default, so these assignments only make the starting
        /// state explicit.
        /// </summary>
        public AppGeneralObject()
        {
            property1 = null;
            property2 = null;
            property3 = null;
            property4 = null;
            property5 = null;
        }
        /// <summary>
        /// Values come back as Object, so readers must cast to the type they stored and agree with
        /// writers on which slot holds what.
        /// </summary>
        public Object Property1
        {
            get { return property1; }
            set { property1 = value; }
        }
        public Object Property2
        {
            get { return property2; }
            set { property2 = value; }
        }
        public Object Property3
        {
            get { return property3; }
            set { property3 = value; }
        }
        public Object Property4
        {
            get { return property4; }
            set { property4 = value; }
        }
        public Object Property5
        {
            get { return property5; }
            set { property5 = value; }
        }
    }
}
