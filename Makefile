# Builds the licence client and its tests for net48 with the dotnet SDK and runs them under Mono.
NUGET_PACKAGES ?= $(HOME)/.nuget/packages
XUNIT_CONSOLE = $(NUGET_PACKAGES)/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe
TEST_DIR = tests/bin/Debug/net48

# Mono finds the touch-frame driver stand-in (DllImport "SWTouch") here.
export LD_LIBRARY_PATH := $(CURDIR)/stubs/SWTouch$(if $(LD_LIBRARY_PATH),:$(LD_LIBRARY_PATH))

# A serial code for the example's Register, which the stand-in refuses.
SERIAL ?= 02013003261214120012345678912

.PHONY: mono build test example

# Mono from Debian's packages, where it is missing.
mono:
	command -v mono >/dev/null || { apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete; }

build: mono
	dotnet build tests
	dotnet build stubs/SWAuthServiceStub
	dotnet build example
	gcc -shared -fPIC -o stubs/SWTouch/libSWTouch.so stubs/SWTouch/swtouch.c -lpthread

# The client state is static: the tests run one at a time (see tests/SWAuthTestContext.cs), with
# the registration service stand-in listening on 127.0.0.1 and the touch-frame stand-in reporting no
# frame unless a test sets one up.
test: build
	cd $(TEST_DIR) && $(CURDIR)/stubs/with-service.sh mono $(XUNIT_CONSOLE) SWAuthClients.Tests.dll -noshadow

# The example against the registration service stand-in; each run uses one of its three trial uses.
example: build
	cd example/bin/Debug/net48 && $(CURDIR)/stubs/with-service.sh mono SWAuthClientExample.exe "$(SERIAL)"
