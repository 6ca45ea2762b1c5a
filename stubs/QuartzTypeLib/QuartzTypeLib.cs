// Stand-in for the QuartzTypeLib interop namespace (DirectShow's quartz.dll) that DEForm imports.
// DEForm uses none of its types, so it is an empty namespace, compiled into DidjEdit itself
// (an assembly carries no namespace without a type).
namespace QuartzTypeLib { }
