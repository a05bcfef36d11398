namespace IXVEVO.Omen.Core.Common
{
    /// <summary>A window message as the hub's window received it.</summary>
    public struct WindowMessage
    {
        public int Msg;

        public uint Flags;
    }
}
