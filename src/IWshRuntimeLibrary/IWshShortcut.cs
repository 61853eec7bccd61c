namespace IWshRuntimeLibrary
{
    /// <summary>IWshShortcut</summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B")]
    [global::System.Reflection.DefaultMemberAttribute("FullName")]
    public interface IWshShortcut
    {
        /// <summary>FullName</summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0)]
        string FullName { [global::System.Runtime.InteropServices.DispIdAttribute(0)] [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>Description</summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1001)]
        string Description { [global::System.Runtime.InteropServices.DispIdAttribute(1001)] [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.InteropServices.DispIdAttribute(1001)] [param:global::System.Runtime.InteropServices.InAttribute()] [param:global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>IconLocation</summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1003)]
        string IconLocation { [global::System.Runtime.InteropServices.DispIdAttribute(1003)] [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.InteropServices.DispIdAttribute(1003)] [param:global::System.Runtime.InteropServices.InAttribute()] [param:global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>TargetPath</summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1005)]
        string TargetPath { [global::System.Runtime.InteropServices.DispIdAttribute(1005)] [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.InteropServices.DispIdAttribute(1005)] [param:global::System.Runtime.InteropServices.InAttribute()] [param:global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>Save</summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2001)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Save();
    }
}
