namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Enums
{
    /// <summary>
    /// The Enum for Product Segments 
    /// containing two value Consumer = 0 and Commercial = 1
    /// </summary>
	public enum ProductSegment
    {
        /// <summary>
        /// Starts at 0 by default, so an unset field reads as Consumer.
        /// </summary>
        Consumer,
        Commercial
    }
}
