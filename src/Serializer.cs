/*
 * Saves a Project as a tar archive that holds a data file written by the project and a
 * BinaryFormatter snapshot of the project object, and reads such an archive back. Saving writes
 * the data file, clears the targeted and raw data so the snapshot excludes them, archives both
 * files, then reloads the data into the live project. Loading extracts both files next to the
 * archive, deserializes the snapshot, reloads the data into it and deletes the extracted files.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using ICSharpCode.SharpZipLib.Tar;



namespace MediaMix{
    /// <summary>
    /// Serializes and Deserializes a .NET object to and from a file.  
    /// </summary>
    public class Serializer {

        public Serializer() { }
       
        /// <summary>
        /// Serializes an object to a file, in this case a project.
        /// </summary>
        /// <param name="filename">The name of the file to serialize the object to.</param>
        /// <param name="project">The project that will be serialized.</param>
        public static void SerializeProject(String filename, Project project) {

            // The data file must be written before the targeted and raw data are cleared below,
            // because it is also what restores them afterwards.
            project.saveData(filename + ".data");
            foreach (Mix mix in project.Mixes.Values)
            {
                mix.clearTargetedData();
            }

            project.RawData.Clear();

            using (Stream stream = File.Open(filename + ".prj", FileMode.Create)){

                BinaryFormatter binaryFormatter = new BinaryFormatter();
                binaryFormatter.Serialize(stream, project);
                
                // Closed here so that the .prj file is complete on disk before it is read into the
                // archive.
                stream.Close();

                using (Stream stream2 = File.Open(filename, FileMode.Create))
                {
                        
                    TarArchive tarArchive = TarArchive.CreateOutputTarArchive(stream2);
                         
                    TarEntry tarEntry = TarEntry.CreateEntryFromFile(filename+".data");
                    // Entries carry bare file names, so extraction later places them beside the
                    // archive.
                    tarEntry.Name = new FileInfo(filename + ".data").Name;
                      
                    TarEntry tarEntry2 = TarEntry.CreateEntryFromFile(filename + ".prj");
                    tarEntry2.Name = new FileInfo(filename + ".prj").Name;
                       
                    tarArchive.WriteEntry(tarEntry, false);
                    tarArchive.WriteEntry(tarEntry2, false);
                       
                    tarArchive.Close();


                    // The live project was stripped above; reloading from the data file and
                    // calling reloadTargetData with both flag values rebuilds it for further use.
                    project.loadProjectData(filename + ".data");

                    foreach (Mix mix in project.Mixes.Values)
                    {
                        mix.reloadTargetData(true);
                        mix.reloadTargetData(false);
                    }

                    // The temporary files are removed only after the archive is closed and the
                    // data reloaded.
                    File.Delete(filename + ".prj");
                    File.Delete(filename + ".data");
                
                }

            }
        }


        /// <summary>
        /// Deserializes an object from the specified file.
        /// </summary>
        /// <param name="filename">The file path of the object that is being deserialized.</param>
        /// <returns>The object that was created from the file.</returns>
        public static Project DeSerializeProject(String filename) {
            using (FileStream fs = File.Open(filename, FileMode.Open))
            {
                TarArchive tarArchive = TarArchive.CreateInputTarArchive(fs);

                // The paths below find the extracted files only if the archive still has the base
                // name it was saved under.
                tarArchive.ExtractContents(new FileInfo(filename).DirectoryName);

                tarArchive.Close();
               
            }

           

            string projectFile = filename + ".prj";


            string dataFile = filename + ".data";

            Project returnProject;

            using (FileStream fileStream = File.Open(projectFile, FileMode.Open)) {

                BinaryFormatter binaryFormatter = new BinaryFormatter();
                // The binder is consulted to resolve stored type names to types during
                // deserialization.
                binaryFormatter.Binder = new ProjectSerializationBinder();
                returnProject = (Project)binaryFormatter.Deserialize(fileStream);
                fileStream.Close();

               

                // Data is loaded after deserialization because the snapshot was saved without it.
                returnProject.loadProjectData(dataFile);

                foreach (Mix mix in returnProject.Mixes.Values)
                {
                    mix.reloadTargetData(true);
                    mix.reloadTargetData(false);
                }

                File.Delete(filename + ".prj");
                File.Delete(filename + ".data");

                // The project's Name is set to the archive path it was loaded from.
                returnProject.Name = filename;

                return returnProject;
            }

        }
    }

}
