namespace evteto.vapi.data {
   /// <summary>
   /// An interface that defines methods for Validating constraints
   /// </summary>
   public interface ConstraintValidator {
      /// <summary>
      /// Perform a Structure-Value-specific consistency check.  The caller has
      /// validated that the dataValue's type is consistent with the type of
      /// the ConstraintValidator instance.
      /// </summary>
      /// <param name="dataValue">StructValue instance to validate</param>
      void Validate(IDataValue dataValue);
   }
}
