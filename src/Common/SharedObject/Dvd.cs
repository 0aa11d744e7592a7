/*
 * Plain record of one DVD offer: link, seller, date and price.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
	[DataContract]
	public class Dvd
	{
		[DataMember]
		public string link { get; set; }

		[DataMember]
		public string Seller { get; set; }

		[DataMember]
		public DateTime Date { get; set; }

		[DataMember]
		public double Price { get; set; }
	}
}
