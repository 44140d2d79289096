namespace BradaLin.Gui
{
    /// <summary>
    /// A sign-in method of a protocol. Methods with the same key are the same method, so protocols
    /// of one cloud can share it.
    /// </summary>
    public class AuthenticationMethodInfo
    {
        public string Key { get; set; }

        public string DisplayName { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as AuthenticationMethodInfo;
            return other != null && other.Key == Key;
        }

        public override int GetHashCode()
        {
            return Key == null ? 0 : Key.GetHashCode();
        }
    }
}
