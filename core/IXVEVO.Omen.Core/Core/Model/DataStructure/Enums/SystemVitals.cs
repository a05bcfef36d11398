namespace IXVEVO.Omen.Core.Model.DataStructure.Enums
{
    public enum SystemVitals
    {
        CPU_Utilization = 0,
        CPU_Temperature,
        GPU_Utilization,
        GPU_Temperature,
    }
}
