/*
 * Defines a record type for the S+ runtime that pairs three numeric values, each starting at zero,
 * with four text fields. The text fields have no initializers and stay null until the constructor
 * creates them.
 */
namespace UserModule_AUDIOCONTROL_SELTAZO__V1_03
{ 
    [Crestron.Logos.SplusObjects.SplusStructAttribute(-1, true, false)]
    public class ControlData : Crestron.Logos.SplusObjects.SplusStructureBase
    {
         /// <summary>
         /// The number in each field's attribute follows declaration order, from 0 here to 6 on the
         /// last string field.
         /// </summary>
         [Crestron.Logos.SplusObjects.SplusStructAttribute(0, false, false)]
        public ushort Id = (ushort) 0;
        
        [Crestron.Logos.SplusObjects.SplusStructAttribute(1, false, false)]
        public ushort Channel = (ushort) 0;
        
        [Crestron.Logos.SplusObjects.SplusStructAttribute(2, false, false)]
        public ushort Level = (ushort) 0;
        
        [Crestron.Logos.SplusObjects.SplusStructAttribute(3, false, false)]
        public Crestron.Logos.SplusObjects.CrestronString Name;
        
        [Crestron.Logos.SplusObjects.SplusStructAttribute(4, false, false)]
        public Crestron.Logos.SplusObjects.CrestronString Label;
        
        [Crestron.Logos.SplusObjects.SplusStructAttribute(5, false, false)]
        public Crestron.Logos.SplusObjects.CrestronString Description;
        
        [Crestron.Logos.SplusObjects.SplusStructAttribute(6, false, false)]
        public Crestron.Logos.SplusObjects.CrestronString Tag;
        
        /// <summary>
        /// The base constructor runs before this body, so Owner, inherited from the base class, is
        /// available when each string below is created with it.
        /// </summary>
        public ControlData( Crestron.Logos.SplusObjects.SplusObject __caller__ , bool bIsStructureVolatile) : base ( __caller__, bIsStructureVolatile)
        {
            // Each of the four strings is created with ASCII encoding and a capacity of 100.
            Name  = new Crestron.Logos.SplusObjects.CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 100, Owner ) ;
            
            Label  = new Crestron.Logos.SplusObjects.CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 100, Owner ) ;
            
            Description  = new Crestron.Logos.SplusObjects.CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 100, Owner ) ;
            
            Tag  = new Crestron.Logos.SplusObjects.CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 100, Owner ) ;
            
            
        }
        
    }
}
