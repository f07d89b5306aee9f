/*
 * Keeps one device's identity, firmware version and per-location flow calibration blobs in a
 * single private record, and moves that record between a device, a binary file and back to a
 * device. Reading from a device always starts by rebuilding the record, with arrays sized to the
 * device's flash location count, and then fills the requested slots. Files are written with
 * BinaryFormatter, and they are read back through a binder that limits which types can be created.
 * Until a file or device read has succeeded, most members throw because the record is still null.
 */
using Melmevan.SHDLC.SFC5xxx;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace SFC5xxx_GuiComponents
{

    public class FlowCalibrationData
    {
        /// <summary>
        /// Data struct containing the whole file content.
        /// </summary>
        [Serializable()]
        private class FlowCalibDataFileContent : ISerializable
        {
            /// <summary>
            /// Parallel to _FlowCalibrationInfo: a slot holds a byte array only if that location
            /// was read, and null otherwise.
            /// </summary>
            public byte[][] _FlowCalibrationData;
            public CalibInfo[] _FlowCalibrationInfo;

            public string _ProductName;
            public string _ArticleCode;
            public string _SerialNumber;

            public int _FirmwareVersionMajor;
            public int _FirmwareVersionMinor;
            public Boolean _FirmwareDebugState;

            public FlowCalibDataFileContent() { }

            /// <summary>
            /// The deserialization constructor reads values by the same key strings that
            /// GetObjectData writes. Renaming a key on either side stops existing files from
            /// loading.
            /// </summary>
            public FlowCalibDataFileContent(SerializationInfo info, StreamingContext context)
            {
                _FlowCalibrationData = (byte[][])info.GetValue("FlowCalibData", typeof(byte[][]));
                _FlowCalibrationInfo = (CalibInfo[])info.GetValue("FlowCalibInfo", typeof(CalibInfo[]));

                _ProductName = (string)info.GetValue("ProductName", typeof(string));
                _ArticleCode = (string)info.GetValue("ArticleCode", typeof(string));
                _SerialNumber = (string)info.GetValue("SerialNumber", typeof(string));

                _FirmwareVersionMajor = (int)info.GetValue("FwVersionMajor", typeof(int));
                _FirmwareVersionMinor = (int)info.GetValue("FwVersionMinor", typeof(int));
                _FirmwareDebugState = (Boolean)info.GetValue("FwDebugState", typeof(Boolean));
            }

            /// <summary>
            /// Writes each field under a fixed key. The format depends on these keys, not on the
            /// field names.
            /// </summary>
            public void GetObjectData(SerializationInfo aInfo, StreamingContext aCtxt)
            {
                aInfo.AddValue("FlowCalibData", _FlowCalibrationData);
                aInfo.AddValue("FlowCalibInfo", _FlowCalibrationInfo);

                aInfo.AddValue("ProductName", _ProductName);
                aInfo.AddValue("ArticleCode", _ArticleCode);
                aInfo.AddValue("SerialNumber", _SerialNumber);

                aInfo.AddValue("FwVersionMajor", _FirmwareVersionMajor);
                aInfo.AddValue("FwVersionMinor", _FirmwareVersionMinor);
                aInfo.AddValue("FwDebugState", _FirmwareDebugState);
            }
        }

        /// <summary>
        /// Restricts deserialization to the types a calibration data file may contain.
        /// </summary>
        private sealed class CalibDataBinder : SerializationBinder
        {
            /// <summary>
            /// Resolves each type named in the stream. It throws for types it cannot find and for
            /// types outside the allowed set.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Passing false makes GetType return null for an unresolvable name instead of
                // throwing, so the check below can report the type name.
                Type _type = Type.GetType(typeName + ", " + assemblyName, false);
                if (_type == null) { throw new SerializationException("FlowCalibrationData.ReadFromFile: unknown type in file (" + typeName + ")."); }

                Type _elementType = _type;
                // Unwraps array types down to their element type, so byte[][] is checked as byte
                // and CalibInfo[] as CalibInfo.
                while (_elementType.IsArray) { _elementType = _elementType.GetElementType(); }

                if ((_elementType.Assembly == typeof(FlowCalibDataFileContent).Assembly) ||
                    (_elementType.Assembly == typeof(CalibInfo).Assembly) ||
                    _elementType.IsPrimitive ||
                    _elementType.IsEnum ||
                    (_elementType == typeof(string)) ||
                    (_elementType == typeof(decimal)) ||
                    (_elementType == typeof(DateTime)))
                {
                    return (_type);
                }

                throw new SerializationException("FlowCalibrationData.ReadFromFile: type not allowed in file (" + typeName + ").");
            }
        }

        /// <summary>
        /// Null until ReadFromFile or a device read assigns it. Every device read replaces it with
        /// a new instance.
        /// </summary>
        private FlowCalibDataFileContent _CalibData;


        /// <summary>
        /// List containing all valid flash locations 
        /// </summary>
        public Dictionary<int, CalibInfo> AvailableFlashLocations
        {
            // Builds a new dictionary on each call, so changes to the result do not affect the
            // stored data.
            get
            {
                if (_CalibData == null) { throw new Exception("FlowCalibrationData.AvailableFlashLocations: data object not initialized."); }
                if (_CalibData._FlowCalibrationData == null) { throw new Exception("FlowCalibrationData.AvailableFlashLocations: data object not initialized."); }

                Dictionary<int, CalibInfo> _return = new Dictionary<int, CalibInfo>();
                for (int i=0; i< _CalibData._FlowCalibrationData.Length; i++)
                {
                    if (_CalibData._FlowCalibrationData[i] != null)
                    {
                        // The key is the flash location index and the value is the info stored at
                        // the same index. For example, with four slots where only 0 and 2 hold
                        // data, the result is {0, 2}. Gaps are skipped, not renumbered.
                        _return.Add(i, _CalibData._FlowCalibrationInfo[i]);
                    }
                }
                return (_return);                                
            }
        }

        public FlowCalibrationData()
        {
        }



        /// <summary>
        /// Call to show an interactive file open dialog and load the selected file.
        /// </summary>
        /// <returns>True if a file was loaded, false if canceled.</returns>
        public bool ReadFromFile()
        {
            bool _return = false;

            using (OpenFileDialog _openFileDialog = new OpenFileDialog())
            {
                _openFileDialog.AddExtension = true;
                _openFileDialog.CheckFileExists = true;
                _openFileDialog.CheckPathExists = true;
                _openFileDialog.Multiselect = false;
                _openFileDialog.Filter = "SFC5xxx flow calibration data (*.fcd)|*.fcd";
                _openFileDialog.RestoreDirectory = true;

                // A cancelled dialog returns false and leaves the loaded data untouched. If
                // loading the chosen file fails, the exception propagates and true is never
                // returned.
                if (_openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    ReadFromFile(_openFileDialog.FileName);
                    _return = true;
                }
            }

            return (_return);
        }

        /// <summary>
        /// Call to load a file into the struct.
        /// </summary>
        /// <param name="aFilePath"></param>
        public void ReadFromFile(string aFilePath)
        {
            // check if file exists
            if (!File.Exists(aFilePath)) { throw new Exception("FlowCalibrationData.ReadFromFile: File not found (" + aFilePath + ")."); }
            // load file content into struct
            FileStream _fStream = null;
            try
            {
                _fStream = new FileStream(aFilePath, FileMode.Open, FileAccess.Read);
                BinaryFormatter _formatter = new BinaryFormatter();
                _formatter.Binder = new CalibDataBinder();
                // The binder must be set before Deserialize is called, so every type in the stream
                // passes through CalibDataBinder. _CalibData is assigned only after the cast
                // succeeds, so a failed load keeps the previous data.
                _CalibData = (FlowCalibDataFileContent)_formatter.Deserialize(_fStream);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Closes the stream whether deserialization succeeded or threw.
                if (_fStream != null) { _fStream.Close(); }
            }
        }

        /// <summary>
        /// Call to show an interactive file save dialog and save the flow calibration data.
        /// </summary>
        public void WriteToFile()
        {
            using (SaveFileDialog _saveFileDialog = new SaveFileDialog())
            {
                _saveFileDialog.AddExtension = true;
                _saveFileDialog.CheckFileExists = false;
                _saveFileDialog.CheckPathExists = false;
                _saveFileDialog.Filter = "SFC5xxx flow calibration data (*.fcd)|*.fcd";
                _saveFileDialog.RestoreDirectory = true;
                _saveFileDialog.DefaultExt = "fcd";
                _saveFileDialog.OverwritePrompt = true;

                // A cancelled dialog writes nothing.
                if (_saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    WriteToFile(_saveFileDialog.FileName);
                }
            }
        }

        /// <summary>
        /// Call to write flow calibration data struct to a file.
        /// </summary>
        public void WriteToFile(string aFilePath)
        {
            FileStream _fStream = null;
            try
            {
                // FileMode.Create truncates an existing file. Combined with the dialog's
                // OverwritePrompt, the user confirms before content is replaced.
                _fStream = new FileStream(aFilePath, FileMode.Create);
                BinaryFormatter _formatter = new BinaryFormatter();
                // No binder is needed on the write side. The file gets the same key layout that
                // the deserialization constructor expects.
                _formatter.Serialize(_fStream, _CalibData);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (_fStream != null) { _fStream.Close(); }
            }
        }




        /// <summary>
        /// Read all available system information and flow calibration data
        /// </summary>
        /// <param name="aDevice"></param>
        public void ReadFromDevice(SFC5xxxDevice aDevice)
        {
            // Resets _CalibData and sizes its arrays to the device's location count, so the loop
            // visits every location on the device.
            ReadSystemInformationFromDevice(aDevice);
            for (int i=0; i< _CalibData._FlowCalibrationData.Length; i++)
            {
                // Only locations the device reports as valid are read. The rest stay null and are
                // left out of AvailableFlashLocations. ReadFlashLocationFromDevice fetches the
                // info again for each location it reads.
                if (aDevice.GetFlashCalibInfo((UInt32)i).CalibValid)
                {
                    ReadFlashLocationFromDevice(aDevice, i);
                }
            }            
        }

        /// <summary>
        /// Reads on specific flow calibration from a given location
        /// </summary>
        /// <param name="aDevice"></param>
        /// <param name="aFlashLocation"></param>
        public void ReadFromDevice(SFC5xxxDevice aDevice, Int32 aFlashLocation)
        {
            // The reset happens before validation, so previously loaded data is discarded even if
            // the location is then rejected.
            ReadSystemInformationFromDevice(aDevice);

            // check if flash location is valid
            if ((aFlashLocation < 0) || (aFlashLocation >= _CalibData._FlowCalibrationData.Length)) { throw new Exception("FlowCalibrationData.ReadFromDevice: given flash location out of range."); }
            // An invalid calibration is rejected here rather than stored, so every stored slot
            // holds a valid calibration.
            if (aDevice.GetFlashCalibInfo((UInt32)aFlashLocation).CalibValid == false) { throw new Exception("FlowCalibrationData.ReadFromDevice: Calibration at given flash location invalid."); }

            ReadFlashLocationFromDevice(aDevice, aFlashLocation);
        }

        /// <summary>
        /// Read multiple flow calibrations from a given set of locations.
        /// </summary>
        /// <param name="aDevice"></param>
        /// <param name="aFlashLocations"></param>
        public void ReadFromDevice(SFC5xxxDevice aDevice, Int32[] aFlashLocations)
        {
            // As with the other overloads, earlier data is replaced first. An empty array leaves
            // only the system information with all slots null.
            ReadSystemInformationFromDevice(aDevice);

            // check if all flash locations are valid 
            for (int i = 0; i < aFlashLocations.Length; i++)
            {
                // Every location is validated before any data is read. One bad entry aborts the
                // call with no calibration slots filled. A duplicate index passes and is simply
                // read twice into the same slot.
                if ((aFlashLocations[i] < 0) || (aFlashLocations[i] >= _CalibData._FlowCalibrationData.Length)) { throw new Exception("FlowCalibrationData.ReadFromDevice: given flash location out of range."); }
                if (aDevice.GetFlashCalibInfo((UInt32)aFlashLocations[i]).CalibValid == false) { throw new Exception("FlowCalibrationData.ReadFromDevice: Calibration at given flash location invalid."); }
            }

            // flash locations are valid, read out all data
            for (int i = 0; i < aFlashLocations.Length; i++)
            {
                ReadFlashLocationFromDevice(aDevice, aFlashLocations[i]);
            }
        }



        /// <summary>
        /// Compares to data set with device.
        /// </summary>
        /// <param name="aDevice"></param>
        /// <returns></returns>
        public string CompareSystemInformationWithDevice(SFC5xxxDevice aDevice)
        {
            // Requires data loaded from a file or device.
            if (_CalibData == null) { throw new Exception("FlowCalibrationData.AvailableFlashLocations: data object not initialized."); }

            // The article code is checked before the serial number, and only the first mismatch is
            // reported. Product name and firmware version are not compared.
            if (aDevice.ArticleCode != _CalibData._ArticleCode) { return ("The article code of the connected device ('" + aDevice.ArticleCode + "') is not the same as the article code of the loaded data ('" + _CalibData._ArticleCode + "')."); }
            if (aDevice.SerialNumber != _CalibData._SerialNumber) { return ("The serial number of the connected device ('" + aDevice.SerialNumber + "') is not the same as the serial number of the loaded data ('" + _CalibData._SerialNumber + "')."); }

            // An empty string means both identifiers match. Callers test for empty rather than
            // null.
            return (string.Empty);
        }



        /// <summary>
        /// Writes the given calibration data to the device at the given flash location.
        /// </summary>
        /// <param name="aSourceFlashLocation"></param>
        /// <param name="aDevice"></param>
        /// <param name="aDestinationFlashLocation"></param>
        public void WriteToDevice(Int32 aSourceFlashLocation, SFC5xxxDevice aDevice, Int32 aDestinationFlashLocation)
        {
            if (_CalibData == null) { throw new Exception("FlowCalibrationData.WriteToDevice: data object not initialized."); }
            if (_CalibData._FlowCalibrationData == null) { throw new Exception("FlowCalibrationData.WriteToDevice: data object not initialized."); }
            // The source index is bounded by the loaded data's slot count, and the destination by
            // the device's own count. The two can differ when the data came from another device.
            // For example, with three loaded slots and a two-location device, source 2 passes but
            // destination 2 is rejected.
            if ((aSourceFlashLocation < 0) || (aSourceFlashLocation >= _CalibData._FlowCalibrationData.Length)) { throw new Exception("FlowCalibrationData.WriteToDevice: the source flash location is out of range."); }
            // Prevents writing an empty slot, meaning a location that was invalid or not requested
            // when the data was read.
            if (_CalibData._FlowCalibrationData[aSourceFlashLocation] == null) { throw new Exception("FlowCalibrationData.WriteToDevice: there is not calibration data at the given source flash location."); }
            if ((aDestinationFlashLocation < 0) || (aDestinationFlashLocation >= aDevice.NumberOfFlashLocations)) { throw new Exception("FlowCalibrationData.WriteToDevice: the device flash location is out of range."); }


            // all is fine
            aDevice.WriteCalibrationDataToFlash(aDestinationFlashLocation, _CalibData._FlowCalibrationData[aSourceFlashLocation]);
        }












        private void ReadSystemInformationFromDevice(SFC5xxxDevice aDevice)
        {
            // A new instance is created on purpose, so no calibration slots from an earlier file
            // or device survive a device read.
            _CalibData = new FlowCalibDataFileContent();

            _CalibData._ProductName = aDevice.ProductName;
            _CalibData._ArticleCode = aDevice.ArticleCode;
            _CalibData._SerialNumber = aDevice.SerialNumber;

            _CalibData._FirmwareVersionMajor = aDevice.Version.FwMajor;
            _CalibData._FirmwareVersionMinor = aDevice.Version.FwMinor;
            _CalibData._FirmwareDebugState = aDevice.Version.FwDebugState;

            // The outer array is created with every entry null. Slots are filled later by
            // ReadFlashLocationFromDevice.
            _CalibData._FlowCalibrationData = new Byte[aDevice.NumberOfFlashLocations][];
            _CalibData._FlowCalibrationInfo = new CalibInfo[aDevice.NumberOfFlashLocations];
        }
        
        private void ReadFlashLocationFromDevice(SFC5xxxDevice aDevice, Int32 aFlashLocation)
        {
            // Guards against being called before the arrays have been sized by
            // ReadSystemInformationFromDevice.
            if (_CalibData._FlowCalibrationData == null) { throw new Exception("FlowCalibrationData.ReadFlashLocationFromDevice: Data structure not initialized, call ReadSystemInformationFromDevice() function first."); }
            if ((aFlashLocation < 0) || (aFlashLocation >= _CalibData._FlowCalibrationData.Length)) { throw new Exception("FlowCalibrationData.ReadFlashLocationFromDevice: flash location out of range."); }
     
            // Data and info are stored at the same index. AvailableFlashLocations relies on this
            // pairing to report the matching info for each non-null data slot.
            _CalibData._FlowCalibrationData[aFlashLocation] = aDevice.ReadCalibrationDataFromFlash(aFlashLocation);
            _CalibData._FlowCalibrationInfo[aFlashLocation] = aDevice.GetFlashCalibInfo((UInt32)aFlashLocation );
        }

    }
}
