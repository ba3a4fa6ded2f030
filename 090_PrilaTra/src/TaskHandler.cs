/*
 * Writes its title to the console once a second in an endless loop; runMe never returns, so it
 * blocks whichever thread calls it.
 */
using System;
using System.Threading;

namespace PrilaTra
{
    class TaskHandler
    {
        private string title;

        public TaskHandler(string title)
        {
            this.title = title;
        }

        public void runMe()
        {
            while (true)
            {
                Console.Write(title + "\r\n");
                Thread.Sleep(1000);
            }
        }
    }
}
