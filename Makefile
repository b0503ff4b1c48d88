# zExplorer under Mono: builds the program, its tests and the stand-ins of stubs/ (zbff.dll and
# user32.dll, found through LD_LIBRARY_PATH), runs the tests, starts the program.
XVFB = $(if $(DISPLAY),,xvfb-run -a)
MONO_ENV = MONO_IOMAP=all LD_LIBRARY_PATH=$(CURDIR)/stubs/bin

build:
	xbuild /nologo /verbosity:quiet tests/zExplorer.Tests.csproj
	mkdir -p stubs/bin
	cc -shared -fPIC -Wall -o stubs/bin/zbff.dll stubs/shim.c -ldl
	ln -sf zbff.dll stubs/bin/user32.dll
	mcs -nologo -target:library -r:System.Windows.Forms.dll -r:System.Drawing.dll -out:stubs/bin/ZbffStub.dll stubs/ZbffStub.cs

# Each run has a registry of its own. Mono reads the region once a process, so the French texts
# get a run of their own.
NUNIT = $(MONO_ENV) MONO_REGISTRY_PATH=$$(mktemp -d) xvfb-run -a nunit-console -nologo -noresult tests/bin/Debug/zExplorer.Tests.dll

test: build
	$(NUNIT)
	LANG=fr_FR.UTF-8 $(NUNIT) -run=zExplorer.Tests.JobTests.TextsFollowTheRegion

run: build
	$(MONO_ENV) $(XVFB) mono src/zExplorer/bin/Debug/zExplorer.exe

.PHONY: build test run
