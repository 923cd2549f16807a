// Stand-in for the C++ standard library's members that the module calls: exceptions, std::string and
// std::wstring, the vector of poly2tri edge pointers, and the red-black trees behind its sets and maps.
internal partial class Module1
{
	internal unsafe static void cwh(std.exception* self)
	{
		// std::exception's destructor: the what-text at 0 is freed when the byte at 4 says the exception owns it.
		if (*(byte*)((nint)self + 4) != 0)
		{
			delete((void*)(*(int*)self));
		}
	}
}
