/*
 * The stored person document that PersonCollectionFactory reads and writes. It extends
 * CommonEntity with identity fields, a biography, awards, a filmography and media collections.
 * Photos, videos, DVDs and VODs are kept in HashSets, which drop duplicates as their element types
 * define equality. Crafts, awards, filmography and best movies stay as ordered lists.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract]
    public class Person : CommonEntity
    {
        /// <summary>
        /// All fourteen collections are created here, so callers can add to any of them at once.
        /// </summary>
        public Person()
        {
            Crafts = new List<string>();
            Awards = new List<Award>();
            Filmography = new List<Filmography.FilmographyItem>();
            BestMovies = new List<FilmBase>();
            MoviePhotos = new HashSet<Photo>();
            PromotionalPhotos = new HashSet<Photo>();
            SeriesPhotos = new HashSet<Photo>();
            InterviewVideos = new HashSet<Video>();
            ReportsVideos = new HashSet<Video>();
            SeriesVideos = new HashSet<Video>();
            EmissionVideos = new HashSet<Video>();
            MoviesVideos = new HashSet<Video>();
            Dvds = new HashSet<Dvd>();
            Vods = new HashSet<Vod>();
        }

        /// <summary>
        /// GetPersonByName and GetPersonsByNames match on this field, so changing how it is stored
        /// changes those lookups.
        /// </summary>
        [DataMember]
        public string FullName { get; set; }

        [DataMember]
        public string Photo { get; set; }

        [DataMember]
        public List<string> Crafts { get; set; }

        [DataMember]
        public string Nationality { get; set; }

        [DataMember]
        public System.DateTime Birth { get; set; }

        [DataMember]
        public string BirthChaine { get; set; }

        [DataMember]
        public string BirthLocation { get; set; }

        [DataMember]
        public List<Award> Awards { get; set; }

        [DataMember]
        public string Biography { get; set; }

        [DataMember]
        public double Note { get; set; }

        [DataMember]
        public int NoteNumber { get; set; }

        [DataMember]
        public List<Filmography.FilmographyItem> Filmography { get; set; }

        [DataMember]
        public List<FilmBase> BestMovies { get; set; }

        [DataMember]
        public HashSet<Photo> MoviePhotos { get; set; }

        [DataMember]
        public HashSet<Photo> PromotionalPhotos { get; set; }

        [DataMember]
        public HashSet<Photo> SeriesPhotos { get; set; }

        /// <summary>
        /// Video defines no equality of its own, so these sets hold distinct instances rather than
        /// distinct links.
        /// </summary>
        [DataMember]
        public HashSet<Video> InterviewVideos { get; set; }

        [DataMember]
        public HashSet<Video> EmissionVideos { get; set; }

        [DataMember]
        public HashSet<Video> MoviesVideos { get; set; }

        [DataMember]
        public HashSet<Video> ReportsVideos { get; set; }

        [DataMember]
        public HashSet<Video> SeriesVideos { get; set; }

        [DataMember]
        public HashSet<Dvd> Dvds { get; set; }

        [DataMember]
        public HashSet<Vod> Vods { get; set; }
    }
}
