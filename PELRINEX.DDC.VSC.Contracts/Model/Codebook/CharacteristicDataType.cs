/*
 * Data types a codebook characteristic can hold, with Unknown as value zero and so the default.
 */
using System;

namespace PELRINEX.DDC.VSC.Contracts.Model.Codebook
{
	[Serializable]
	public enum CharacteristicDataType
	{
		Unknown,

        Integer,

        ShortInteger,

        UnsignedShortInteger,

        String,

        Double,
        
        Date,

        Time,
        
        Byte
    }
}
