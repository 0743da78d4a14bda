/*
 * Response that returns a list of ClockFace results on top of ResponseBase.
 */
using System.Runtime.Serialization;
 using System.Collections.Generic;

namespace MireRio.DataContracts
{
    [DataContract]
	public class FaceResponse : ResponseBase
	{
		#region Public Constructors

        public FaceResponse()
        {
            // The list is empty at construction so results can be added right away.
            ClockFaces = new List<ClockFace>();
        }

		#endregion

		#region Public Properties

        [DataMember]
        public List<ClockFace> ClockFaces { get; set; }

        #endregion
	}
}
