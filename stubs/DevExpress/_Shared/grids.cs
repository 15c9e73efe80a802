// Stand-in for the DevExpress control library, written from this program's calls.
// Minimal declarations helper "grids" needs from namespaces other helpers own (see RULES.md, _Shared protocol).
