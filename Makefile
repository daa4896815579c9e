# Build, test and start QuaveZa under Mono (see README.md).
SHIM = stubs/DeviceStandIn/libptyshim.so
XUNIT = $(HOME)/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe

build: $(SHIM)
	dotnet build tests/QuaveZa.Tests.csproj

$(SHIM): stubs/DeviceStandIn/ptyshim.c
	gcc -shared -fPIC -o $@ $< -ldl

# The tests keep their settings file under tests/bin, away from the user's.
test: build
	xvfb-run -a env LD_PRELOAD=$(CURDIR)/$(SHIM) XDG_CONFIG_HOME=$(CURDIR)/tests/bin/config mono $(XUNIT) tests/bin/Debug/net48/QuaveZa.Tests.dll -noappdomain

run: build
	LD_PRELOAD=$(CURDIR)/$(SHIM) mono bin/Debug/net48/QuaveZa.exe

# The inspection build: the same sources under an assembly name holding 検査.
run-inspection: $(SHIM)
	dotnet build QuaveZa.csproj -p:AssemblyName=QuaveZa検査 -p:BaseIntermediateOutputPath=obj/inspection/ -o bin/inspection
	LD_PRELOAD=$(CURDIR)/$(SHIM) mono bin/inspection/QuaveZa検査.exe

.PHONY: build test run run-inspection
