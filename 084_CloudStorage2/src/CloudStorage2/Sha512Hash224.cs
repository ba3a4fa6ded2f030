/*
 * Provides a 224-bit-output hash on the shared HashBase machinery, set apart here by its reported
 * size and the eight fixed starting state words that Initialize loads. Clone makes a fresh,
 * already initialized instance and then copies the current state into it.
 */
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using CloudStorage2;
using System.Security.Cryptography;
using System.Windows.Forms;


namespace CloudStorage2 {
   internal sealed class Sha512Hash224 : HashBase
   {
      // construction
      public Sha512Hash224() 
      { 
         HashSizeValue = 224;
         // Called from the constructor so a new object is ready to hash without a separate reset
         // call.
         Initialize();
      }

      // methods
      public override object Clone()
      {
         Sha512Hash224 a = new Sha512Hash224();
         CopyStateTo(a);
         return a;
      }
    
      public override void Initialize()
      {
         // The base reset runs first; the words set afterwards then replace whatever it left in state.
         base.Initialize ();
         state [0] = 10105294471447203234UL;
         state [1] = 8350123849800275158UL;
         state [2] = 2160240930085379202UL;
         state [3] = 7466358040605728719UL;
         state [4] = 1111592415079452072UL;
         state [5] = 8638871050018654530UL;
         state [6] = 4583966954114332360UL;
         state [7] = 1230299281376055969UL;
      }
   }
}
