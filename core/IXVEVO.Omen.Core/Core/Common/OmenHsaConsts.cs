namespace IXVEVO.Omen.Core.Common
{
    /// <summary>
    /// Names the hub's hardware service uses.
    /// </summary>
    public static class OmenHsaConsts
    {
        /// <summary>Application property set when the hardware module could not load.</summary>
        public const string CAP_MODULE_CANT_LOAD = "CapModuleCantLoad";
    }
}
