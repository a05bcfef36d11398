namespace IXVEVO.Omen.Core.UI.Common.Models
{
    public class ChassisLightingConsts
    {
        public enum PhaseButtonAction
        {
            AddPhase,
            DeletePhase,
            SelectPhase,
            addAction = AddPhase,
            delAction = DeletePhase,
            selAction = SelectPhase,
        }
    }
}
