namespace IXVEVO.Omen.Core.Common.PipeUtility
{
    /// <summary>
    /// The message the hub and its background processes exchange over the pipes.
    /// </summary>
    public class PerseusRevMsg
    {
        public int FuncType { get; set; }

        public object SendParameter { get; set; }
    }
}
