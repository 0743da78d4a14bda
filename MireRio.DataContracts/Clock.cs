/*
 * One time-clock record, as carried in the ClockList of SetClockRequest and SetClockResponse. It
 * holds who and when, a work area, an optional photo, four numbered slots each of level codes,
 * quantities, flags and comments, entry-mode flags and coordinates. None of the data members sets
 * a Name, so renaming a property changes its wire name.
 */
using System;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class Clock
    {
        [DataMember]
        public string EmployeeCode { get; set; }

        /// <summary>
        /// Date and Time travel as separate members: a DateTime and a plain int.
        /// </summary>
        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public int Time { get; set; }

        [DataMember]
        public string ImportLabel { get; set; }

        [DataMember]
        public string ExportLabel { get; set; }

        [DataMember]
        public string WorkAreaCode { get; set; }
        
        /// <summary>
        /// Under DataContractSerializer these bytes become base64 text, about four characters for
        /// every three bytes, so photos enlarge the payload.
        /// </summary>
        [DataMember]
        public byte[] Picture { get; set; }

        [DataMember]
        public string Filename { get; set; }

        [DataMember]
        public int PictureRotation { get; set; }
        
        /// <summary>
        /// The numbered Level, Quantity, Flag and Comment slots share their names with the JobLevel
        /// properties of JobMatrixResponse.
        /// </summary>
        [DataMember]
        public string Level1Code { get; set; }

        [DataMember]
        public string Level2Code { get; set; }

        [DataMember]
        public string Level3Code { get; set; }

        [DataMember]
        public string Level4Code { get; set; }

        /// <summary>
        /// Quantity1 to Quantity4 are strings, not numbers, so parsing and range checks fall to
        /// whoever reads them.
        /// </summary>
        [DataMember]
        public string Quantity1 { get; set; }

        [DataMember]
        public string Quantity2 { get; set; }

        [DataMember]
        public string Quantity3 { get; set; }

        [DataMember]
        public string Quantity4 { get; set; }

        [DataMember]
        public bool Flag1 { get; set; }

        [DataMember]
        public bool Flag2 { get; set; }

        [DataMember]
        public bool Flag3 { get; set; }

        [DataMember]
        public bool Flag4 { get; set; }

        [DataMember]
        public string Comment1 { get; set; }

        [DataMember]
        public string Comment2 { get; set; }

        [DataMember]
        public string Comment3 { get; set; }

        [DataMember]
        public string Comment4 { get; set; }

        [DataMember]
        public bool IsManualEntry { get; set; }   
        
        [DataMember]
        public bool IsFaceRekognition { get; set; }

        /// <summary>
        /// Longitude and Latitude are strings too, and this contract puts no constraint on their
        /// format.
        /// </summary>
        [DataMember]
        public string Longitude { get; set; }

        [DataMember]
        public string Latitude { get; set; }

        [DataMember]
        public ClockFace ClockFace { get; set; }
    }
}
