// Namespaces the Parse2CS-path files name only in using lines (declared nowhere else); declared here so those lines resolve.
namespace ASP2CS { }
namespace CxOptimizer { }
namespace CxGeneral.CxCalc { }
namespace CxGeneral.Exceptions { }
namespace CxGeneral.Memory { }
namespace CxGeneral.Parallels { }
namespace CxGeneral.PreProcessors.ASP { }
namespace CxGeneral.TCallGraphNS { }
