using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Shohi35
{
    /// <summary>The product's shared helpers.</summary>
    public static class UtilityShohi
    {
        /// <summary>The kind of the return, from X_SHINKOKUKBNkubunCD.</summary>
        public static ShinkokuKubunCD GetShinkokuKubun(DataManager D)
        {
            return LambdaMainProperty.ShinkokuKubun(D["X_SHINKOKUKBNkubunCD"].I);
        }
    }
}
