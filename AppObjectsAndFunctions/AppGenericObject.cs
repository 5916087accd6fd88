/*
 * The name under which MainWindow uses AppGeneralObject: GenericObject1 and GenericObject2 are
 * its first two slots.
 */
using System;

namespace AppObjectsAndFunctions
{
    public class AppGenericObject : AppGeneralObject
    {
        public Object GenericObject1
        {
            get { return Property1; }
            set { Property1 = value; }
        }
        public Object GenericObject2
        {
            get { return Property2; }
            set { Property2 = value; }
        }
    }
}
