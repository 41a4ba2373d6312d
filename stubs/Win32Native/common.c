/* Stand-in for Windows API functions (see README.md): shared helpers of the per-part files. */
#include <stdint.h>
