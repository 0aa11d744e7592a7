/*
 * A film in cinema release, with its release date and a nested screening schedule. The schedule
 * runs from day, to room with address and coordinates, to format, to individual seance times. Each
 * level's constructor creates its child list, so a newly built tree can be filled by plain Add
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
	[DataContract]
	public class Cinema : Film
	{
		/// <summary>
		/// Starts with an empty schedule, while the Film base constructor already prepares every
		/// Film list.
		/// </summary>
		public Cinema()
		{
			ProjectingDays = new List<ProjectingDay>();
		}

		[DataMember]
		public DateTime ReleaseDate { get; set; }

		[DataMember]
		public List<ProjectingDay> ProjectingDays { get; set; }
	}

	[DataContract]
	public class ProjectingDay
	{
		public ProjectingDay()
		{
			Rooms = new List<ProjectingRoom>();
		}

		[DataMember]
		public DateTime Date { get; set; }
		[DataMember]
		public List<ProjectingRoom> Rooms { get; set; }
	}

	[DataContract]
	public class ProjectingRoom
	{
		public ProjectingRoom()
		{
			Formats = new List<ProjectingFormat>();
		}

		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public string Address { get; set; }
        
		/// <summary>
		/// Room coordinates are kept as strings, unlike the double values in Location.
		/// </summary>
		[DataMember]
		public string Lat { get; set; }
        
		[DataMember]
		public string Long { get; set; }
        
		[DataMember]
		public List<ProjectingFormat> Formats { get; set; }
	}

	[DataContract]
	public class ProjectingFormat
	{
		public ProjectingFormat()
		{
			Seances = new List<Seance>();
		}

		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public List<Seance> Seances { get; set; }

	}

	[DataContract]
	public class Seance
	{
		[DataMember]
		public String Time { get; set; }
	}
}
