/*
 * Checks the page dictionary that SupportArgsUtil.GetParams returns for a SupportEventArgs, keyed
 * by the support resources' sub-page tags. Each lookup names the control type it expects under its
 * tag. The last test shows that the pages are reused from call to call, which is process-wide
 * state and the reason the class is in the "Menu statics" collection.
 */
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Utils;
using IXVEVO.Omen.Features.Services.Supports.Module.Events;
using IXVEVO.Omen.Features.Services.Supports.Module.Views;
using Xunit;
using SupportResources = IXVEVO.Omen.Features.Services.Supports.Module.Properties.Resources;

namespace IXVEVO.Tests.Menu
{
    /// <summary>
    /// The pages of the support dialog that SupportArgsUtil builds for a support entry.
    /// </summary>
    [Collection("Menu statics")]
    public class SupportArgsUtilTests
    {
        [Fact]
        public void SupportEntryGetsProductVideosAndAboutPages()
        {
            var pages = SupportArgsUtil.GetParams(new SupportEventArgs { IsNeedToShowSupport = true });

            Assert.True(pages.TryGetValue(SupportResources.Text_SubPageTag_MyProduct, out SupportInfoControl _));
            Assert.True(pages.TryGetValue(SupportResources.Text_SubPageTag_Videos, out VideoControl _));
            Assert.True(pages.TryGetValue(SupportResources.Text_SubPageTag_About, out AboutControl _));
        }

        [Fact]
        public void EntryWithoutSupportHasNoProductPage()
        {
            // With IsNeedToShowSupport false, only the product page is dropped; the video and
            // about pages stay.
            var pages = SupportArgsUtil.GetParams(new SupportEventArgs { IsNeedToShowSupport = false });

            Assert.False(pages.TryGetValue(SupportResources.Text_SubPageTag_MyProduct, out SupportInfoControl _));
            Assert.True(pages.TryGetValue(SupportResources.Text_SubPageTag_Videos, out VideoControl _));
            Assert.True(pages.TryGetValue(SupportResources.Text_SubPageTag_About, out AboutControl _));
        }

        [Fact]
        public void EachPageIsBuiltOnceAndHandedToEveryDialog()
        {
            var first = SupportArgsUtil.GetParams(new SupportEventArgs { IsNeedToShowSupport = true });
            var second = SupportArgsUtil.GetParams(new SupportEventArgs { IsNeedToShowSupport = true });

            first.TryGetValue(SupportResources.Text_SubPageTag_MyProduct, out SupportInfoControl product1);
            second.TryGetValue(SupportResources.Text_SubPageTag_MyProduct, out SupportInfoControl product2);
            first.TryGetValue(SupportResources.Text_SubPageTag_Videos, out VideoControl videos1);
            second.TryGetValue(SupportResources.Text_SubPageTag_Videos, out VideoControl videos2);
            // Assert.Same checks reference identity: both calls return the very same
            // SupportInfoControl and VideoControl objects. Whatever state one dialog leaves on a
            // page is therefore what the next dialog shows.
            Assert.Same(product1, product2);
            Assert.Same(videos1, videos2);
        }
    }
}
