/*
 * Stand-in for Windows' kernel32 LoadLibrary, as TelvoRix.loadDrataraLibrary calls it
 * (CharSet.Unicode, so the path comes as UTF-16): loads the shared object at that path, with
 * backslashes read as slashes, and returns its handle, or 0 where there is none.
 */
#include <dlfcn.h>
#include <stdint.h>

void *LoadLibrary(const uint16_t *name)
{
  char path[4096];
  size_t n = 0;
  for (; *name != 0 && n < sizeof path - 4; name++)
  {
    uint16_t c = *name == '\\' ? '/' : *name;
    if (c < 0x80) path[n++] = (char)c;
    else if (c < 0x800)
    {
      path[n++] = (char)(0xC0 | c >> 6);
      path[n++] = (char)(0x80 | (c & 0x3F));
    }
    else
    {
      path[n++] = (char)(0xE0 | c >> 12);
      path[n++] = (char)(0x80 | (c >> 6 & 0x3F));
      path[n++] = (char)(0x80 | (c & 0x3F));
    }
  }
  path[n] = 0;
  return dlopen(path, RTLD_NOW);
}
