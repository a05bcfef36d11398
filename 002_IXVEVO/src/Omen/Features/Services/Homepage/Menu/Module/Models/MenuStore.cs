/*
 * Keeps three menu settings in one JSON file, by default under the user's local application data,
 * and reads the file afresh on every property get, so nothing is held in memory. Each set loads
 * the whole state, changes one field and rewrites the file. A missing file, or one whose JSON
 * reads as null, gives the defaults: no removed offers, My Home unseen, initial sign-out true.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Models
{
    /// <summary>
    /// The menu's saved state (offers the user removed, whether My Home was seen, the first
    /// sign-out), kept as JSON in the user's local application data.
    /// </summary>
    public class MenuStore
    {
        private class State
        {
            public List<TrackedPromotion> RemovedOffers { get; set; } = new List<TrackedPromotion>();
            public bool MyHomeSeen { get; set; }
            public bool IsInitialSignOut { get; set; } = true;
        }

        private readonly string _path;

        public MenuStore() : this(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "IXVEVO", "MenuStore.json"))
        {
        }

        public MenuStore(string path)
        {
            _path = path;
        }

        public List<TrackedPromotion> RemovedOffers
        {
            // A file holding "RemovedOffers": null deserializes to a null list, so the getter
            // hands back an empty one instead.
            get => Load().RemovedOffers ?? new List<TrackedPromotion>();
            set => Save(s => s.RemovedOffers = value);
        }

        public bool MyHomeSeen
        {
            get => Load().MyHomeSeen;
            set => Save(s => s.MyHomeSeen = value);
        }

        public bool IsInitialSignOut
        {
            get => Load().IsInitialSignOut;
            set => Save(s => s.IsInitialSignOut = value);
        }

        private State Load()
        {
            return File.Exists(_path) ? JsonConvert.DeserializeObject<State>(File.ReadAllText(_path)) ?? new State() : new State();
        }

        private void Save(Action<State> change)
        {
            // Loading before the change keeps the other two fields as they were saved.
            var state = Load();
            change(state);
            // The folder is created first because WriteAllText fails when it is missing.
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            File.WriteAllText(_path, JsonConvert.SerializeObject(state));
        }
    }
}
