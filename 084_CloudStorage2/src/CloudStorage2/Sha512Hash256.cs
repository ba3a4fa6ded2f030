/*
 * Follows the same pattern as the 224-bit variant but reports 256 bits and loads a different set
 * of eight fixed starting words; Clone again starts from a fresh instance and copies the live
 * state across.
 */
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using CloudStorage2;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace CloudStorage2 {
   internal sealed class Sha512Hash256 : HashBase
   {
      // construction
      public Sha512Hash256() 
      { 
         HashSizeValue = 256;
         Initialize();
      }

      // methods
      public override object Clone()
      {
         Sha512Hash256 a = new Sha512Hash256();
         CopyStateTo(a);
         return a;
      }
    
      public override void Initialize()
      {
         // Reset first; the eight assignments below then set every state slot from 0 to 7.
         base.Initialize ();
         state [0] = 2463787394917988140U;
         state [1] = 11481187982095705282U;
         state [2] = 2563595384472711505U;
         state [3] = 10824532655140301501U;
         state [4] = 10819967247969091555U;
         state [5] = 13717434660681038226U;
         state [6] = 3098927326965381290U;
         state [7] = 1060366662362279074U;
      }
   }
}
