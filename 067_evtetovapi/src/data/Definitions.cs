namespace evteto.vapi.data {
   public class StringDefinition {
   }

   public class StructDefinition {
   }

   public class ListDefinition {
   }

   public class BlobDefinition {
   }

   public class BooleanDefinition {
   }

   public class DoubleDefinition {
   }

   public class IntegerDefinition {
   }

   public class OpaqueDefinition {
   }

   public class OptionalDefinition {
   }

   public class VoidDefinition {
   }

   public class StructRefDefinition {
   }

   public class SecretDefinition {
   }

   public class DynamicStructDefinition {
   }

   public class AnyErrorDefinition {
   }
}
