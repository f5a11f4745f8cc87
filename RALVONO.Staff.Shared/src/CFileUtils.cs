/*
 * Writes a string to a new temporary file, and copies the top-level files of one folder into
 * another without overwriting. Both methods are static and keep no state.
 */
using System;
using System.IO;

namespace RALVONO.Staff.Shared {
    public class CFileUtils {

        public static string String2TempFile( string sInput ) {
            // Path.GetTempFileName creates the empty file, which is then marked Temporary and
            // filled. Nothing here deletes it.
            string sTempFile = Path.GetTempFileName();
            FileInfo file = new FileInfo( sTempFile );
            file.Attributes = FileAttributes.Temporary;
            using ( StreamWriter stream = file.CreateText() ) {
                stream.Write( sInput );
            }
            return sTempFile;
        }

        public static void CopyAllFiles( string sSource, string sTarget ) {
            string[] files = Directory.GetFiles( sSource );
            foreach ( string file in files ) {
                try {
                    // Existing target files are skipped and any copy error is swallowed, so one
                    // failing file doesn't stop the rest.
                    if ( !File.Exists( sTarget + @"\" + Path.GetFileName( file ) ) ) {
                        File.Copy( file, sTarget + @"\" + Path.GetFileName( file ), false );
                    }
                } catch ( Exception ) {
                }
            }
        }
    }
}
