namespace Cysaren.Shell {

   /// <summary>
   /// Doc-only class to provide pointers to this namespace.
   /// </summary>
   public class NamespaceDoc { }
}
