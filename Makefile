# TorviTra: build with the .NET SDK (net48 reference assemblies), run under Mono.
CONFIG ?= Debug
BIN := src/bin/$(CONFIG)/net48
TESTBIN := tests/TorviTra.Tests/bin/$(CONFIG)/net48
XUNIT := $(HOME)/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
STUBS := stubs/bin/libkernel32.so stubs/bin/libgdi32.so stubs/bin/libmscms.so

export MONO_IOMAP := all

.PHONY: all build stubs test run clean

all: build

stubs: $(STUBS)

stubs/bin/lib%.so: stubs/%/*.c
	mkdir -p stubs/bin
	gcc -shared -fPIC -O2 -Wall -o $@ $< -ldl -llcms2

build: stubs
	dotnet build src/TorviTra.csproj -c $(CONFIG) -v q -nologo

test: stubs
	dotnet build tests/TorviTra.Tests/TorviTra.Tests.csproj -c $(CONFIG) -v q -nologo
	cd $(TESTBIN) && timeout 1200 xvfb-run -a -s "-screen 0 1280x1024x24" mono $(XUNIT) TorviTra.Tests.dll -parallel none -noshadow -xml results.xml; \
	status=$$?; \
	sed -n 's/.*<assembly .* passed="\([0-9]*\)" failed="\([0-9]*\)".*/\1 passed, \2 failed/p' results.xml; \
	exit $$status

run: build
	mono $(BIN)/TorviTra.exe $(ARGS)

clean:
	rm -rf stubs/bin src/bin src/obj stubs/*/bin stubs/*/obj tests/*/bin tests/*/obj
