/*
 * Four platform categories, and PC_OMEN is 0, the default value.
 */
namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Utils
{
    public enum ContentPlatformType
    {
        PC_OMEN, PAVILION, HP_OTHER, OTHER
    };
}
