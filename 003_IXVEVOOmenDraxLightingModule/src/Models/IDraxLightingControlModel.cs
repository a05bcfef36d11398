namespace IXVEVO.Omen.DraxLightingModule.Models
{
    /// <summary>
    /// The Drax lighting control's model, registered as a singleton by the module.
    /// </summary>
    public interface IDraxLightingControlModel
    {
    }
}
