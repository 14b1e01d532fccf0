namespace ZombieMath
{
    public static class Math
    {
        public static bool RandomRate(float percent) { return default; }
    }
}
