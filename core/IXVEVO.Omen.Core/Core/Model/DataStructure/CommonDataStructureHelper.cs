namespace IXVEVO.Omen.Core.Model.DataStructure
{
    public static class CommonDataStructureHelper
    {
    }
}
