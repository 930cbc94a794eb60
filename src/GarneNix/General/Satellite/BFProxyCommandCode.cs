/*
 * Marker attribute for methods only; it holds no data and runs no logic.
 */
using System;

namespace GarneNix.General.Satellite
{
    [AttributeUsage(AttributeTargets.Method)]
    public class BFProxyCommandCode : Attribute
    {
        public BFProxyCommandCode()
        {
        }
    }
}
