/*
 * Returns the message's plain ToString text; colorId, bold and size do not change it.
 */
using UnityEngine;

namespace AiDebug.Utilities
{

    public static class Extensions
    {
        public static string ToRichString(this object message, int colorId, bool bold = false, int size=0)
        {
            return message.ToString();
        }
    }
}
