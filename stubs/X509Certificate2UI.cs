// Stand-in for Windows' certificate selection dialog (X509Certificate2UI), which Mono does not
// implement: it throws NotImplementedException. Compiled into the library only when the build does
// not run on Windows (src/NFE_dll.csproj); the compiler then prefers it, with warning CS0436. It
// returns the first certificate it is offered, or an empty collection when it is offered none, as
// the dialog does when the user cancels.
namespace System.Security.Cryptography.X509Certificates
{
    internal static class X509Certificate2UI
    {
        public static X509Certificate2Collection SelectFromCollection(X509Certificate2Collection certificates, string title, string message, X509SelectionFlag selectionFlag)
        {
            X509Certificate2Collection selecionado = new X509Certificate2Collection();
            if (certificates.Count > 0)
            {
                selecionado.Add(certificates[0]);
            }
            return selecionado;
        }
    }
}
