using System;

namespace SafeBodyguard
{
    public class Heater
    {
        public class BoiledEventArgs : EventArgs
        {
        }
    }
}
