// Stand-in for the gallery module's analytics names.
namespace IXVEVO.Omen.Features.Services.Gallery.Common.Utility
{
    public enum AnalyticsEventCategoryNames
    {
        ImageUploadHandler
    }
}
