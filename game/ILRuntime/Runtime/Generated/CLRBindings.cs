namespace ILRuntime.Runtime.Generated
{
    public class CLRBindings
    {
        /// <summary>
        /// Registers every generated binding with the domain, so hot-update scripts reach these
        /// TextMeshPro types through them instead of reflection.
        /// </summary>
        public static void Initialize(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            TMPro_TMP_TextInfo_Binding.Register(app);
            TMPro_TMP_MeshInfo_Binding.Register(app);
        }
    }
}
