namespace Daldevel.Utils
{
    public static class StringUtils
    {
        public static int CharCount(string value, char character)
        {
            var count = 0;

            foreach (var c in value)
            {
                if (c == character)
                {
                    count++;
                }
            }

            return count;
        }
    }
}
