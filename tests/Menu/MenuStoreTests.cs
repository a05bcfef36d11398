using System;
using System.IO;
using System.Linq;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Models;
using Xunit;

namespace IXVEVO.Tests.Menu
{
    /// <summary>
    /// The offers a user removes from the menu stay removed at the next start.
    /// </summary>
    public class MenuStoreTests : IDisposable
    {
        private readonly string _path = Path.Combine(Path.GetTempPath(), "menu-store-" + Guid.NewGuid().ToString("N"), "MenuStore.json");

        public void Dispose()
        {
            Directory.Delete(Path.GetDirectoryName(_path), true);
        }

        [Fact]
        public void RemovedOffersAreKeptForTheNextStart()
        {
            // As the remove-offer command does: read the list, add one, assign it back.
            var store = new MenuStore(_path);
            foreach (var codename in new[] { "PROMO_A", "PROMO_B" })
            {
                var removed = store.RemovedOffers;
                removed.Add(new TrackedPromotion { codename = codename, expire_time = 30 });
                store.RemovedOffers = removed;
            }

            var offers = new MenuStore(_path).RemovedOffers;

            Assert.Equal(new[] { ("PROMO_A", 30), ("PROMO_B", 30) }, offers.Select(o => (o.codename, o.expire_time)));
        }
    }
}
