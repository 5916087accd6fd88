/*
 * The parameter bag that FilterImage takes for filters with settings: untyped slots that the
 * caller fills and FilterImage casts back (numbers, colours, flags, a geometry). Each starts null.
 * Colour filtering reads up to fifteen of them (the last four, a flag for each channel, only in its
 * separate-channel mode), so there are fifteen.
 */
using System;

namespace ProjectFilters
{
    public class AppFilterContainerObject
    {
        private Object property1;
        private Object property2;
        private Object property3;
        private Object property4;
        private Object property5;
        private Object property6;
        private Object property7;
        private Object property8;
        private Object property9;
        private Object property10;
        private Object property11;
        private Object property12;
        private Object property13;
        private Object property14;
        private Object property15;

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
        public Object Property6
        {
            get { return property6; }
            set { property6 = value; }
        }
        public Object Property7
        {
            get { return property7; }
            set { property7 = value; }
        }
        public Object Property8
        {
            get { return property8; }
            set { property8 = value; }
        }
        public Object Property9
        {
            get { return property9; }
            set { property9 = value; }
        }
        public Object Property10
        {
            get { return property10; }
            set { property10 = value; }
        }
        public Object Property11
        {
            get { return property11; }
            set { property11 = value; }
        }
        public Object Property12
        {
            get { return property12; }
            set { property12 = value; }
        }
        public Object Property13
        {
            get { return property13; }
            set { property13 = value; }
        }
        public Object Property14
        {
            get { return property14; }
            set { property14 = value; }
        }
        public Object Property15
        {
            get { return property15; }
            set { property15 = value; }
        }
    }//end public class AppFilterContainerObject
}
