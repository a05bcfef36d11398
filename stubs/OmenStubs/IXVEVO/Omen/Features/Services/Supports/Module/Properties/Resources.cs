// Stand-in for the support module (its event and the pages of its support dialog; plain objects here, the real pages are views). These are its page tags.
namespace IXVEVO.Omen.Features.Services.Supports.Module.Properties
{
    public static class Resources
    {
        public static string Text_SubPageTag_MyProduct => "My Product";
        public static string Text_SubPageTag_Videos => "Videos";
        public static string Text_SubPageTag_About => "About";
    }
}
