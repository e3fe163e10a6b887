namespace Fenvaza.DeviceModelServices.Managed.Communication
{
    //OLD Communication API
    public enum EddDataTypeEnum
    {
        /// <summary>
        /// Numbering starts at 1, not 0, and the later members count up implicitly, so the order
        /// must stay as it is to keep the native codes. The //! notes are the native descriptions,
        /// and the one on BOOLEAN names a signed integer rather than a flag.
        /// </summary>
        BOOLEAN = 1,	//! 8 bit signed integer quantity
        DOUBLE,			//! 64 bit IEEE 754 floating point number
        FLOAT,			//! 32 bit IEEE 754 floating point number
        INTEGER,		//! Generic integer			
        UNSIGNED_INTEGER,	//! Generic unsigned integer 
        DATE,			//! Date data	
        DATE_AND_TIME,	//! Date and time data combined
        DURATION,		//! Duration data
        TIME,			//! Time data
        TIME_VALUE,		//! Unsigned 32 bit binary integer quantity 
        BIT_ENUMERATED,	//! Enumerated data	
        ENUMERATED,		//! Enumerated data	
        ASCII,			//! 8 bit ASCII character string 
        BITSTRING,		//! Variable Length Bit Field 	
        EUC,			//! Variable Length Extended Unix Code 
        OCTET,			//! 8 bit binary (unsigned integer) quantity 
        PACKED_ASCII,	//! 8 bit ASCII character string with 6 bit ASCII packing units
        PASSWORD,		//! Similar to PackedASCII, with encryption
        VISIBLE			//! Similar to PackedASCII, with downward shifted regular ACSCII
    }
}
