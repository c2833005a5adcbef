// Stand-in for the Welririx framework: the namespaces that the module imports but calls nothing from.
namespace Welririx.Core.Cache { internal class Marker { } }
namespace Welririx.Core.Collections { internal class Marker { } }
namespace Welririx.Core.Collections.Base { internal class Marker { } }
namespace Welririx.Core.Configuration { internal class Marker { } }
namespace Welririx.Core.Exceptions { internal class Marker { } }
namespace Welririx.Core.Filters { internal class Marker { } }
namespace Welririx.Core.Logging { internal class Marker { } }
namespace Welririx.CustomForms.Events { internal class Marker { } }
namespace Welririx.Licensing { internal class Marker { } }
namespace Welririx.Resources { internal class Marker { } }
namespace Welririx.Relationship { internal class Marker { } }
namespace Welririx.Server { internal class Marker { } }
namespace Welririx.UI.Web.Parts { internal class Marker { } }
namespace Welririx.UI.Web.Permissions { internal class Marker { } }
namespace Welririx.Utility { internal class Marker { } }
namespace Welririx.Worklist { internal class Marker { } }
