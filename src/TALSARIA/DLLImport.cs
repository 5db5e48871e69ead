/*
 * Declares static entry points into the native library GAFortranToC.dll so the rest of the program
 * can call its routines as ordinary C# methods. Every routine returns void and gives results back
 * only through its ref parameters, which pass addresses the native code may both read and
 * overwrite. Each file string comes right after an int argument that carries its length. The class
 * holds no fields, so nothing carries over between calls except what the caller keeps in its own
 * variables.
 */
using System.Runtime.InteropServices;

namespace TALSARIA
{
    /// <summary>
    /// Abstract with only static members, so it is never instantiated. It shares the name DllImport
    /// with the attribute, yet [DllImport] below still binds to DllImportAttribute, because C#
    /// picks the candidate that derives from Attribute and this class does not.
    /// </summary>
    public abstract class DllImport
    {
        /// <summary>
        /// With no EntryPoint given, the export is looked up by the exact method name, so the
        /// native export must be named TOOLANOVA in the same case. Loading fails on the first call,
        /// not at startup. Cdecl makes the caller pop the arguments, and a mismatch with the export
        /// would unbalance the stack in 32-bit processes.
        /// </summary>
        [DllImport("GAFortranToC.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void TOOLANOVA
		(ref int InputFileLen, 
		string InputFileName, 
		ref int NumRows, 
		ref int NumCols, 
		ref int NumGroups, 
		ref int ExitCode
		);

        /// <summary>
        /// Takes no file and has no ExitCode slot, so the float arguments are its only output. C#
        /// float is a 4-byte real and int a 4-byte integer, and the native routine must use the
        /// same widths, or it reads and writes past each variable.
        /// </summary>
        [DllImport("GAFortranToC.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void TOOLTWOPOINTREC
        (
            ref int PopType, 
            ref int CodomID, 
            ref float N, 
            ref float Rec, 
            ref float Std, 
            ref float LOD, 
            ref float Pvalue,
            ref float Haldane,
            ref float Kosambi
        );

        /// <summary>
        /// Data and Group each pass a single address. To hand over a whole block of numbers, the
        /// caller passes the first element of an array, such as ref data[0]. The marshaler pins
        /// that array for the duration of the call and does not copy it.
        /// </summary>
        [DllImport("GAFortranToC.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void MAPNNTWOOPT
        (
            ref int NumMarkers, 
            ref float Data, 
            ref int Group
        );

        /// <summary>
        /// Its parameter list matches MAPNNTWOOPT type for type, so the same arrays and counts can
        /// be passed to either call.
        /// </summary>
        [DllImport("GAFortranToC.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void MAPBYANCHORORDER
        (
                ref int NumMarkers,
                ref float Data,
                ref int Group
        );

        /// <summary>
        /// Shortest shape in the class: a length, a name and an ExitCode. String arguments are
        /// marshaled in only, so anything the native code writes into the characters never reaches
        /// the C# string.
        /// </summary>
        [DllImport("GAFortranToC.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void CHECKERRORAOV
        ( 
            ref int InputFileLength, 
            string  InputFileName, 
            ref int ExitCode
        );

        /// <summary>
        /// Same arguments as MAPFINDNUMMARKERS with an extra leading Software int. The position of
        /// that int matters, because the native side matches arguments by order and not by name.
        /// </summary>
        [DllImport("GAFortranToC.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void BINFINDNUMMARKERS
        ( 
            ref int Software, 
            ref int InputFileLength, 
            string InputFileName, 
            ref int NumMarkers, 
            ref int ExitCode
        );

        /// <summary>
        /// Both ints and a float travel by address after the file name. As with every ref argument,
        /// C# requires each variable to be definitely assigned before the call, even when the
        /// native code only writes to it.
        /// </summary>
        [DllImport("GAFortranToC.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void CHECKERRORBIN
        ( 
            ref int Software, 
            ref int InputFileLength, 
            string InputFileName, 
            ref int NumMarkers, 
            ref int MarkerNameInt, 
            ref int AnchorInfo, 
            ref float MissingRate, 
            ref int ExitCode
        );

        /// <summary>
        /// Reads a file name and exposes NumMarkers and ExitCode for the native code to fill.
        /// </summary>
        [DllImport("GAFortranToC.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void MAPFINDNUMMARKERS
        ( 
            ref int InputFileLength,
            string InputFileName,
            ref int NumMarkers, 
            ref int ExitCode
        );

        /// <summary>
        /// Its 21 arguments are matched purely by position. Inserting, removing or reordering one
        /// here without the same change in the native routine shifts every later value into the
        /// wrong slot, and it does so silently, because ints and floats are both four bytes wide.
        /// </summary>
        [DllImport("GAFortranToC.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void CHECKERRORMAP
        (
            ref int InputFileLength,
            string InputFileName,
            ref int NumMarkers,
            ref int ExitCode,
            ref int PopulationType,
            ref int MappingFunction,
            ref int SpaceType,
            ref int PopulationSize,
            ref int MarkerNameInt,
            ref int AnchorInfo,
            ref int IN1,
            ref int IN2,
            ref int IN3,
            ref int IN4,
            ref int CodomID,
            ref float ChiValue,
            ref float PValue,
            ref float Rec,
            ref float LOD,
            ref float COUNTMatrix,
            ref float DIS
        );

        /// <summary>
        /// Takes no file and no ExitCode, and works only on the values passed by address. ValueTH
        /// is the one float scalar among ints, and DistMatrix is passed by reference like the other
        /// float parameters.
        /// </summary>
        [DllImport("GAFortranToC.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void MAPGROUPING
        (
            ref int Method,
            ref int GeneticPara,
            ref float ValueTH,
            ref int NumMarkers,
            ref int Anchor,
            ref float DistMatrix,
            ref int GroupID
        );

        /// <summary>
        /// Three strings go in, and each is copied one way, so this call cannot return any text.
        /// The ints and floats after them are still by reference.
        /// </summary>
        [DllImport("GAFortranToC.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void MAPOUTPUT
        (
            ref int InputFileLength,
            string InputFileName,
            ref int OutputFileLength,
            string OutputFile,
            ref int NumMarkers,
            ref int NumGroups,
            string ChromName,
            ref int MarkersPerGroup,
            ref int OrderID,
            ref float Position
        );

        /// <summary>
        /// Five ints come back by address after the file name, two more than the other find calls
        /// expose.
        /// </summary>
        [DllImport("GAFortranToC.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void CMPFINDNUMMARKERS
        (
            ref int InputFileLength,
            string InputFileName,
            ref int SpaceType,
            ref int SpaceUnit,
            ref int NumChs,
            ref int NumMarkers,
            ref int ExitCode
        );

        /// <summary>
        /// AnchorInfo, MarkerOrder, MarkerPosition and MarkerDIS appear here in this order.
        /// CMPBYANCHORORDER below uses overlapping names in a different order.
        /// </summary>
        [DllImport("GAFortranToC.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void CHECKERRORCMP
        (
            ref int InputFileLength,
            string InputFileName,
            ref int NumChs,
            ref int NumMarkers,
            ref int MarkerNameInt,
            ref int AnchorInfo,
            ref int MarkerOrder,
            ref float MarkerPosition,
            ref float MarkerDIS,
            ref int ExitCode
        );

        /// <summary>
        /// The argument order here is NumMarkers, AnchorInfo, MarkerDIS, MarkerOrder, which differs
        /// from CHECKERRORCMP. Callers must follow each signature separately rather than reuse one
        /// argument sequence for both.
        /// </summary>
        [DllImport("GAFortranToC.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void CMPBYANCHORORDER
        (
            ref int NumMarkers,
            ref int AnchorInfo,
            ref float MarkerDIS,
            ref int MarkerOrder
        );

        /// <summary>
        /// Same three-argument shape as CHECKERRORAOV.
        /// </summary>
        [DllImport("GAFortranToC.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void CHECKERRORBIP
       (
            ref int InputFileLength,
            string InputFileName,
            ref int ExitCode
        );

        /// <summary>
        /// Same shape as CHECKERRORAOV. ExitCode must hold a value before the call because it is
        /// passed by ref.
        /// </summary>
        [DllImport("GAFortranToC.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void CHECKERRORCSL
        (
            ref int InputFileLength,
            string InputFileName,
            ref int ExitCode
        );

        /// <summary>
        /// Same length, name and ExitCode shape as the other short checks.
        /// </summary>
        [DllImport("GAFortranToC.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void CHECKERRORMET
        (
            ref int InputFileLength,
            string InputFileName,
            ref int ExitCode
        );

        /// <summary>
        /// Same three-argument shape, so the native export must take exactly an int address, a
        /// character pointer and an int address.
        /// </summary>
        [DllImport("GAFortranToC.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void CHECKERRORNAM
        (
            ref int InputFileLength,
            string InputFileName,
            ref int ExitCode
        );

        /// <summary>
        /// Same three-argument shape as CHECKERRORAOV.
        /// </summary>
        [DllImport("GAFortranToC.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void CHECKERRORSDL
        (
            ref int InputFileLength,
            string InputFileName,
            ref int ExitCode
        );

        /// <summary>
        /// The parameter name InputFileL differs from its siblings, but names play no part in
        /// binding; only type and position reach the native routine.
        /// </summary>
        [DllImport("GAFortranToC.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void CDMFINDNUMMARKERS
        (
            ref int InputFileL,
            string InputFileName,
            ref int NumMarkers,
            ref int ExitCode
        );

        /// <summary>
        /// Takes 35 arguments whose types and order match CHECKERRORPLM exactly. A change to one
        /// list leaves the two out of step unless the other is edited the same way.
        /// </summary>
        [DllImport("GAFortranToC.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void CHECKERRORCDM
        (
            ref int InputFileLen,
            string InputFileName,
            ref int NumMarkers,
            ref int ExitCode,
            ref int PopulationType,
            ref int MappingFunction,
            ref int SpaceType,
            ref int PopulationSize,
            ref int MarkerNameInt,
            ref int AnchorInfo,
            ref int N1,
            ref int N2,
            ref int N3,
            ref int N4,
            ref int N5,
            ref int N6,
            ref int N7,
            ref int N8,
            ref int N9,
            ref int N10,
            ref int N11,
            ref int N12,
            ref float ChiValue,
            ref float PValue,
            ref int MarkerCategory,
            ref float RECF,
            ref float RECM,
            ref float REC,
            ref float LODF,
            ref float LODM,
            ref float LOD,
            ref float DISF,
            ref float DISM,
            ref float DIS,
            ref int LinkagePhase
        );

        /// <summary>
        /// Takes 25 arguments, with two strings among them at the fifth and seventh positions. The
        /// list is identical to PLMOUTPUT, including the spelling NumChorms, which has no effect on
        /// binding.
        /// </summary>
        [DllImport("GAFortranToC.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void CDMOUTPUT
        (
            ref int OutputREC,
            ref int OutputLOD,
            ref int OutputDIS,
            ref int InputFileLen,
            string InputFileName,
            ref int OutputFileL,
            string OutputFile,
            ref int NumMappedMarkers,
            ref int NumChorms,
            string ChromName,
            ref int MarkersPerChrom,
            ref int OrderID,
            ref float Position,
            ref int NumberMarkers,
            ref int DeletedMarkerID,
            ref float RECF,
            ref float RECM,
            ref float REC,
            ref float LODF,
            ref float LODM,
            ref float LOD,
            ref float DISF,
            ref float DISM,
            ref float DIS,
            ref int LinkagePhase
        );

        /// <summary>
        /// Same three-argument shape as CHECKERRORAOV.
        /// </summary>
        [DllImport("GAFortranToC.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void CHECKERRORCDQ
        (
            ref int InputFileLength,
            string InputFileName,
            ref int ExitCode
        );

        /// <summary>
        /// Same four-argument shape as CDMFINDNUMMARKERS and MAPFINDNUMMARKERS.
        /// </summary>
        [DllImport("GAFortranToC.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void PLMFINDNUMMARKERS
        (
            ref int InputFileL,
            string InputFileName,
            ref int NumMarkers,
            ref int ExitCode
        );

        /// <summary>
        /// Parameter list identical to CHECKERRORCDM, so the same set of variables can be passed to
        /// either call.
        /// </summary>
        [DllImport("GAFortranToC.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void CHECKERRORPLM
        (
            ref int InputFileLen,
            string InputFileName,
            ref int NumMarkers,
            ref int ExitCode,
            ref int PopulationType,
            ref int MappingFunction,
            ref int SpaceType,
            ref int PopulationSize,
            ref int MarkerNameInt,
            ref int AnchorInfo,
            ref int N1,
            ref int N2,
            ref int N3,
            ref int N4,
            ref int N5,
            ref int N6,
            ref int N7,
            ref int N8,
            ref int N9,
            ref int N10,
            ref int N11,
            ref int N12,
            ref float ChiValue,
            ref float PValue,
            ref int MarkerCategory,
            ref float RECF,
            ref float RECM,
            ref float REC,
            ref float LODF,
            ref float LODM,
            ref float LOD,
            ref float DISF,
            ref float DISM,
            ref float DIS,
            ref int LinkagePhase
        );

        /// <summary>
        /// Mirrors CDMOUTPUT argument for argument.
        /// </summary>
        [DllImport("GAFortranToC.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void PLMOUTPUT
        (
            ref int OutputREC,
            ref int OutputLOD,
            ref int OutputDIS,
            ref int InputFileLen,
            string InputFileName,
            ref int OutputFileL,
            string OutputFile,
            ref int NumMappedMarkers,
            ref int NumChorms,
            string ChromName,
            ref int MarkersPerChrom,
            ref int OrderID,
            ref float Position,
            ref int NumberMarkers,
            ref int DeletedMarkerID,
            ref float RECF,
            ref float RECM,
            ref float REC,
            ref float LODF,
            ref float LODM,
            ref float LOD,
            ref float DISF,
            ref float DISM,
            ref float DIS,
            ref int LinkagePhase
        );

        /// <summary>
        /// Same length, name and ExitCode shape as CHECKERRORCDQ.
        /// </summary>
        [DllImport("GAFortranToC.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void CHECKERRORPLQ
        (
            ref int InputFileLength,
            string InputFileName,
            ref int ExitCode
        );
    }
}
