using CamtasiaStudio;
using EditorInterop;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.ProductionInterop;
using NeverTranslateNS;

namespace WPFCamtasia.Production
{
    public class NativeEncodeLibTranscodingServiceFactory : ITranscodingServiceFactory
    {
        public ITranscodingService CreateTranscodingService(string outputPath, string tscproj, string options, RenderMode renderMode)
        {
            // Each call builds a new interop service and passes the arguments through unchanged.
            return new EncodeLibTranscodingServiceInterop(outputPath, tscproj, options, renderMode);
        }
    }
}
