/*
 * Full film record built on CommonEntity: a cover photo, nationality, press and spectator notes, a
 * synopsis, and separate lists for media, categories and each crew role. All fourteen list
 * properties are created in the constructor, so none is null on a fresh instance. FilmBase is a
 * separate, much smaller reference holding only Id, Name and Link, which Award entries point to
 * instead of a whole Film.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Common.SharedObject.User;

namespace Common.SharedObject
{
    [DataContract]
    public class Film : CommonEntity
    {
        /// <summary>
        /// Fills every list with an empty instance, so callers and derived types such as Cinema can
        /// append directly. A deserializer or setter may still replace them with null.
        /// </summary>
        public Film()
        {
            Categories = new List<CategoryBase>();
            Photos = new List<Photo>();
            Videos = new List<Video>();
            Directors = new List<Director>();
            Actors = new List<Actor>();
            Writers = new List<Writer>();
            Producers = new List<Producer>();
            ArtisticDirectors = new List<ArtisticDirector>();
            ArtisticSupervisors = new List<ArtisticSupervisor>();
            CastingDirectors = new List<CastingDirector>();
            ChiefEditors = new List<ChiefEditor>();
            PhotographicDirectors = new List<PhotographicDirector>();
            ProductionDesigners = new List<ProductionDesigner>();
            Wardrobes = new List<Wardrobe>();
        }
        
        [DataMember]
        public string Photo { get; set; }
        
        [DataMember]
        public string Nationality { get; set; }

        [DataMember]
        public double PressNote { get; set; }
        [DataMember]
        public double SpectatorNote { get; set; }
        [DataMember]
        public string Synopsis { get; set; }

        [DataMember]
        public List<Photo> Photos { get; set; }
        [DataMember]
        public List<Video> Videos { get; set; }
        [DataMember]
        public List<Director> Directors { get; set; }
        [DataMember]
        public List<Actor> Actors { get; set; }
        /// <summary>
        /// CategoryBase equality compares only Name, so list lookups such as Contains match
        /// categories by name alone.
        /// </summary>
        [DataMember]
        public List<CategoryBase> Categories { get; set; }
        [DataMember]
        public List<Writer> Writers { get; set; }
        [DataMember]
        public List<Producer> Producers { get; set; }
        [DataMember]
        public List<ArtisticDirector> ArtisticDirectors { get; set; }
        [DataMember]
        public List<ArtisticSupervisor> ArtisticSupervisors { get; set; }
        [DataMember]
        public List<CastingDirector> CastingDirectors { get; set; }
        [DataMember]
        public List<ChiefEditor> ChiefEditors { get; set; }
        [DataMember]
        public List<PhotographicDirector> PhotographicDirectors { get; set; }
        [DataMember]
        public List<ProductionDesigner> ProductionDesigners { get; set; }
        [DataMember]
        public List<Wardrobe> Wardrobes { get; set; }
    }

    /// <summary>
    /// Lightweight film reference that does not derive from Film, so it carries none of Film's
    /// lists.
    /// </summary>
    [DataContract]
    public class FilmBase : Data
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Link { get; set; }
    }
}
