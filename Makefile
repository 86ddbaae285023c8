export MONO_REGISTRY_PATH = $(CURDIR)/stubs/registry
export LD_LIBRARY_PATH = $(CURDIR)/stubs

stubs/libkernel32.so: stubs/kernel32.c
	gcc -shared -fPIC -o $@ $<

test: stubs/libkernel32.so
	xvfb-run -a dotnet test tests

run: stubs/libkernel32.so
	dotnet build OPOSSet
	mono OPOSSet/bin/Debug/net48/OPOSSet.exe
