namespace evteto.vapi.data {
   /// <summary>
   /// Enumerates the kinds of data types
   /// </summary>
   public enum DataType {
      /// <summary>
      /// Void value
      /// </summary>
      VOID = 0,

      /// <summary>
      /// Integer value
      /// </summary>
      INTEGER,

      /// <summary>
      /// Double precision floating point value
      /// </summary>
      DOUBLE,

      /// <summary>
      /// Boolean value
      /// </summary>
      BOOLEAN,

      /// <summary>
      /// Binary blob
      /// </summary>
      BINARY,

      /// <summary>
      /// String value
      /// </summary>
      STRING,

      /// <summary>
      /// Error value
      /// </summary>
      ERROR,

      /// <summary>
      /// Optional value
      /// </summary>
      OPTIONAL,

      /// <summary>
      /// Homogeneous indexed collection
      /// </summary>
      LIST,

      /// <summary>
      /// Heterogeneous fixed set of named fields
      /// </summary>
      STRUCTURE,

      /// <summary>
      /// Opaque value
      /// </summary>
      OPAQUE,

      /// <summary>
      /// Secret value
      /// </summary>
      SECRET,

      /// <summary>
      /// Structure reference value
      /// </summary>
      STRUCTURE_REF,

      /// <summary>
      /// Dynamic structure value
      /// </summary>
      DYNAMIC_STRUCTURE,

      /// <summary>
      /// Any error value
      /// </summary>
      ANY_ERROR
   };

   /// <summary>
   /// Core interface for any value in the system.
   /// </summary>
   public interface IDataValue {
      /// <summary>
      /// Returns the data type of the value.
      /// </summary>
      /// <returns>The data-type of the value.</returns>
      DataType GetDataType();
   }

   /// <summary>
   /// Interface for visiting a data definition.
   /// </summary>
   public interface IDefinitionVisitor {

      /// <summary>
      /// Visits a StringDefinition.
      /// </summary>
      /// <param name="stringDefinition">String Definition.</param>
      void Visit(StringDefinition stringDefinition);

      /// <summary>
      /// Visits a StructDefinition.
      /// </summary>
      /// <param name="structDefinition">Struct Definition.</param>
      void Visit(StructDefinition structDefinition);

      /// <summary>
      /// Visits a ListDefinition.
      /// </summary>
      /// <param name="listDefinition">List Definition.</param>
      void Visit(ListDefinition listDefinition);

      /// <summary>
      /// Visits a BinaryDefinition.
      /// </summary>
      /// <param name="blobDefinition">Binary Definition.</param>
      void Visit(BlobDefinition blobDefinition);

      /// <summary>
      /// Visits a BooleanDefinition.
      /// </summary>
      /// <param name="booleanDefinition">Boolean Definition.</param>
      void Visit(BooleanDefinition booleanDefinition);

      /// <summary>
      /// Visits a DoubleDefinition.
      /// </summary>
      /// <param name="doubleDefinition">Double Definition.</param>
      void Visit(DoubleDefinition doubleDefinition);

      /// <summary>
      /// Visits a IntegerDefinition.
      /// </summary>
      /// <param name="integerDefinition">Integer Definition.</param>
      void Visit(IntegerDefinition integerDefinition);

      /// <summary>
      /// Visits a OpaqueDefinition.
      /// </summary>
      /// <param name="opaqueDefinition">Opaque Definition.</param>
      void Visit(OpaqueDefinition opaqueDefinition);

      /// <summary>
      /// Visits a OptionalDefinition.
      /// </summary>
      /// <param name="optionalDefinition">Optional Definition.</param>
      void Visit(OptionalDefinition optionalDefinition);

      /// <summary>
      /// Visits a VoidDefinition.
      /// </summary>
      /// <param name="voidDefinition">Void Definition.</param>
      void Visit(VoidDefinition voidDefinition);

      /// <summary>
      /// Visits a StructRefDefinition.
      /// </summary>
      /// <param name="structRefDefinition">StructRef Definition.</param>
      void Visit(StructRefDefinition structRefDefinition);

      /// <summary>
      /// Visits a SecretDefinition.
      /// </summary>
      /// <param name="secretDefinition">Secret Definition.</param>
      void Visit(SecretDefinition secretDefinition);

      /// <summary>
      /// Visits a DynamicStructDefinition.
      /// </summary>
      /// <param name="dynamicStructDefinition">DynamicStruct Definition.</param>
      void Visit(DynamicStructDefinition dynamicStructDefinition);

      /// <summary>
      /// Visits a AnyErrorDefinition.
      /// </summary>
      /// <param name="anyErrorDefinition">AnyError Definition.</param>
      void Visit(AnyErrorDefinition anyErrorDefinition);
   }
}
