/*
 * Defines the contract for connected controller devices: status and error enums, plus interfaces
 * for listing and opening devices, updating firmware, initializing and compiling configurations,
 * reading and setting ballast levels and sensor LEDs, and opening support and simulator forms.
 * ISyrovioConnectedControllerDevices hands out ISyrovioControllerDevice objects, and each one
 * exposes the firmware, initialization, configuration, identify and support services as
 * properties. Long operations report through ProgressInfoDelegate, whose listener answers with a
 * ProgressInfoResult. The alias Solrodor names this same namespace, so Solrodor.SolrodorPortStatus
 * and SolrodorPortStatus are one type.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using Solrodor = RenteLor;
using Pro = Professional;

namespace RenteLor
{
    public enum Product
    {
        None, Magic, Professional
    }

    /// <summary>
    /// Hardware numbers Magic as 3, while Product uses 1, so a cast between the two enums does not
    /// carry the name across: (Hardware)Product.Magic is 1, which is no declared Hardware member.
    /// </summary>
    public enum Hardware
    {
        None, Magic = 3, Professional_4_Ports = 4
    }

    // Enums

    public enum SolrodorControllerDeviceStatus
    {
        /// <summary>
        /// NotConnected is 0, the default of an unset status.
        /// </summary>
        NotConnected, Connected
    }

    public enum SolrodorPortStatus
    {
        /// <summary>
        /// Off is 0, and the fault states follow as 2 and 3.
        /// </summary>
        Off, On, ShortCircuit, OverVoltage
    }

    public enum SolrodorProjectError
    {
        /// <summary>
        /// NoError is not the zero member: ActionNotSelected is 0 and NoError is 5. A
        /// default-initialized value therefore reads as ActionNotSelected rather than success.
        /// </summary>
        ActionNotSelected, CompilationError, ConfigurationError, LightSensorNotSelected, LightSensorTooManyAdded,
        NoError, PirActionTimeMin, BallastsNotInFunction, BallastInvalidState, LightSensorInvalidState,
        RelayNrNotSelected, SceneNotSelected, Undefined, UnspecifiedError, UploadError, UnitWithInvalidAddress
    }

    public enum SolrodorBallastError
    {
        /// <summary>
        /// Here Undefined takes 0 and NoError takes 1, unlike the project error enum, where NoError
        /// is 5, and the sensor error enum, where it is 0.
        /// </summary>
        Undefined, NoError, UnspecifiedError
    }

    public enum SolrodorSensorError
    {
        /// <summary>
        /// NoError is 0. SelectButtonIsPressed is 2 here but 4 in SensorEvent, so the shared name
        /// does not survive a cast.
        /// </summary>
        NoError, UnspecifiedError, SelectButtonIsPressed
    }

    // Interfaces

    public interface ISyrovioConnectedControllerDevices : IDisposable
    {
        /// <summary>
        /// As an out parameter, the array must be assigned by every implementation before it
        /// returns normally.
        /// </summary>
        void GetConnectedControllerDevices( out ISyrovioControllerDevice[] devices );
    }
    
    public interface ISyrovioControllerDevice : IDisposable
    {
        void Open();

        String Id { get; }
        String Name { get; }
        /// <summary>
        /// Project is the only settable member of the device, and it exchanges the project as an
        /// XmlDocument.
        /// </summary>
        XmlDocument Project { get; set; }
        Solrodor.SolrodorControllerDeviceStatus Status { get; }
        int PortCount { get; }

        Solrodor.SolrodorPortStatus PortStatus(int line);

        ISyrovioFirmwareUpdate FirmwareUpdate { get; }
        ISyrovioConfigurationInitialize ConfigurationInitialize { get; }
        ISyrovioConfiguration Configuration { get; }
        ISyrovioIdentify Identify { get; }

        ISyrovioSupport Support { get; }
    }

    // Firmware-Update

    public interface ISyrovioFirmwareUpdate : IDisposable
    {
        void DownloadFirmware();
        void FirmwareFileInfo( out ISyrovioFirmwareInfo firmwareInfo );
        void ReadFirmwareFile( String sFilePath );

        void ReadDeviceFirmwareInfo( out ISyrovioFirmwareInfo firmwareInfo );

        event ProgressInfoDelegate FirmwareProgressInfo;
    }

    public interface ISyrovioFirmwareInfo
    {
        String FirmwareUpdateVersion { get; }
        String FirmwareUpdateName { get; }
        DateTime FirmwareUpdateDate { get; }
        Hardware Hardware { get; }
        Product Product { get; }
        int FirmwareUpdateSize { get; }
    }

    // Configuration

    public interface ISyrovioConfigurationInitialize
    {
        void InitializeNewDevices();
        void InitializeAllDevices();

        void SearchDevicesAndReadConfigurationFromDevices( XmlDocument config );

        event ProgressInfoDelegate
            SearchDevicesAndReadConfigurationFromDevicesProgressInfo;
    }

    public interface ISyrovioConfiguration
    {
        void CheckProject();
        /// <summary>
        /// Errors come back as an out array, and each entry pairs an error code with the ObjectId
        /// it concerns.
        /// </summary>
        void CompileAndLoadToDevice( out ISyrovioProjectError[] errors );
        event ProgressInfoDelegate CheckProjectProgressInfo;
        event ProgressInfoDelegate CompileAndLoadToDeviceProgressInfo;
    }

    public interface ISyrovioProjectError
    {
        Solrodor.SolrodorProjectError Error { get; }
        String ObjectId { get; }
    }

    // Identify

    public enum SensorEvent
    {
        /// <summary>
        /// SelectButtonIsPressed is shared in name with SolrodorSensorError.
        /// </summary>
        ShortPress, LongPress, DoublePress, Movement, SelectButtonIsPressed
    }

    public interface ISensorEventInfo
    {
        String Id { get; set; }
        int Port { get; set; }
        int Address { get; set; }
        SensorEvent Event { get; set; }
    }

    public interface ISyrovioBallastStatus
    {
        String Id { get; set; }
        int Level { get; set; }
        Solrodor.SolrodorBallastError Error { get; set; }
    }

    public interface ISyrovioSensorStatus
    {
        String Id { get; set; }
        bool LED { get; set; }
        Solrodor.SolrodorSensorError Error { get; set; }
    }

    public interface ISyrovioIdentify
    {
        void ReadCurrentLevel( ISyrovioBallastStatus device );
        void SetLevel( ISyrovioBallastStatus device );
        void ReadSensorLed( ISyrovioSensorStatus device );
        void SetSensorLed( ISyrovioSensorStatus device );

        /// <summary>
        /// Inside this interface, the simple name SensorEvent refers to this event member. Code
        /// there that needs the enum must write RenteLor.SensorEvent.
        /// </summary>
        event SensorEventDelegate SensorEvent;
        void StartEventReceiving();
        void StopEventReceiving();
    }

    // Service, Developer-Form

    public interface ISyrovioSupport
    {
        void OpenServiceForm();
        void CloseServiceForm();
        void OpenDeveloperForm();
        void CloseDeveloperForm();
    }

    // Simulator-Form

    public interface ISyrovioSimulator
    {
        void CloseForm();
        void ShowForm();
        void Cleanup();
    }

    // Events

    /// <summary>
    /// Result of Progress-Information 
    /// </summary>
    public enum ProgressInfoResult
    {
        /// <summary>
        /// Continue is 0, so a handler that returns default(ProgressInfoResult) answers Continue.
        /// </summary>
        Continue, Cancel
    }

    /// <summary>
    /// Defines a progress bar style.
    /// <para>Values: Blocks (0), Continuous (1), Marquee (2) </para>
    /// </summary>
    public enum SyrovioProgressBarStyle
    {
        /// <summary>
        /// The three values match System.Windows.Forms.ProgressBarStyle, which this file imports,
        /// so a cast between the two keeps Blocks, Continuous and Marquee.
        /// </summary>
        Blocks = 0,
        Continuous = 1,
        Marquee = 2
    }

    /// <summary>
    /// Delegate for calls on progress-information
    /// </summary>
    /// <param name="style">current progress-style</param>
    /// <param name="currentValue">current progress-value</param>
    /// <param name="maxSteps">maximum progress-value</param>
    /// <param name="currentMessage">current progress-message</param>
    /// <param name="bCancelPossible">is cancel with button 'Cancel' possible</param>
    /// <returns>
    /// progress-information-result
    /// </returns>
    public delegate ProgressInfoResult ProgressInfoDelegate(
        SyrovioProgressBarStyle style,
        int currentValue,
        int maxSteps,
        String currentMessage,
        bool bCancelPossible );

    
    /// <summary>
    /// delegate for sensor event (ISensorEventInfo events)
    /// </summary>
    public delegate void SensorEventDelegate( ISensorEventInfo info );
}
