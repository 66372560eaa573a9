/*
 * Marks a vehicle check-in as Start (1) or End (2).
 */
namespace VanLogik_POD.Helpers
{
    public enum VehicleCheckInType 
    {
        Start = 1,
        End = 2
    }
}
