/*
 * Sounds the console beep, the same for acknowledgements as for messages.
 */
using System;

namespace Game
{
    class Beeper
    {
        public void BeepAcknowledge()
        {
            Console.Beep();
        }

        public void BeepMessage()
        {
            Console.Beep();
        }
    }
}
