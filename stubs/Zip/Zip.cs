// Stand-in for the Zip namespace that DEForm imports. DEForm uses none of its types (the zip work
// goes through OrganicBit.Zip in Util), so it is an empty namespace, compiled into DidjEdit itself
// (an assembly carries no namespace without a type).
namespace Zip { }
